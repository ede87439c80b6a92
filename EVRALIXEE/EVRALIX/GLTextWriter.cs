/*
 * Renders text, labels, symbols, images and axis marks with GDI+ into one off-screen ARGB bitmap.
 * It then shows that bitmap in OpenGL by cutting it into tiles of at most 256 pixels, each backed
 * by its own Texture. The drawing methods only touch the bitmap. DrawTexture uploads every tile
 * from the bitmap and draws it, so drawing must happen before DrawTexture to appear in that frame.
 * The constructor throws when no GL context is current, and Dispose releases the bitmap and
 * deletes the tiles' textures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics;

using EVRALIX;

namespace EVRALIX
{
    public class GLTextWriter : IDisposable
    {
        /// <summary>
        /// Bitmap and tiling size. The constructor may enlarge both to the largest screen, and they
        /// are not changed afterwards.
        /// </summary>
        private int TextureWidth = 1024;
        private int TextureHeight = 1024;

        private Viewer Viewer;
        
        /// <summary>
        /// Tiles covering the bitmap, in row-major order from the top-left. texIDs keeps each
        /// tile's ID in the same order.
        /// </summary>
        private List<Texture> textures;
        private List<int> texIDs;
        private Bitmap TextureImage;

        private Font TextDefaultFont = new Font(StringConstants.FontName, 10f);
        private Color BackgroundColor = Color.Black;

        /// <summary>
        /// Create a text writter
        /// </summary>
        /// <param name="viewer">The viewer to draw in</param>
        public GLTextWriter(Viewer viewer, int width, int height)
        {
            int div = 256;

            this.Viewer = viewer;
            // With VersionGL at or above 1100, each dimension grows to cover the largest attached
            // screen, never shrinking below 1024.
            if (this.Viewer.VersionGL >= 1100)
            {
                foreach (Screen s in Screen.AllScreens)
                {
                    TextureHeight = Math.Max(TextureHeight, s.Bounds.Height);
                    TextureWidth = Math.Max(TextureWidth, s.Bounds.Width);
                }
            }

            textures = new List<Texture>();
            texIDs = new List<int>();

            int ww;
            int hh;
            int h = 0;

            // Splits the bitmap into rows and columns of 256 pixels, and an edge tile gets the
            // leftover size raised to an even number. With a height of 1080, rows start at 0, 256,
            // 512, 768 and 1024, and the last row is 56 high. A width of 1025 leaves a 1-pixel
            // column that is widened to 2.
            while (h < TextureHeight)
            {
                hh = div;
                if (h + hh > TextureHeight)
                    hh = TextureHeight - h;
                while (hh == 0 || hh % 2 > 0)
                    hh += 1; ;
                int w = 0;
                while (w < TextureWidth)
                {
                    ww = div;
                    if (w + ww > TextureWidth)
                        ww = TextureWidth - w;
                    if (ww == 0 || ww % 2 > 0)
                        ww += 1;
                    Texture tt = new Texture(new Rectangle(w, h, ww, hh));
                    textures.Add(tt);
                    texIDs.Add(tt.ID);
                    w += div;
                }
                h += div;
            }

            if (GraphicsContext.CurrentContext == null)
            {
                throw new InvalidOperationException("No graphics context is current on the calling thread");
            }
            // The bitmap has exactly the tiled size, so every tile's Bounds starts inside it.
            this.TextureImage = new Bitmap(TextureWidth, TextureHeight, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            this.TextureImage.MakeTransparent();
        }

        /// <summary>
        /// Clear the screen
        /// </summary>
        public void ClearScreen()
        {
            // Any failure while clearing is swallowed, so callers never see an exception from this
            // method.
            try
            {
                using (Graphics g = Graphics.FromImage(this.TextureImage))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.Clear(Color.Transparent);
                }

                TextureImage.MakeTransparent();
            }
            catch { }
        }

        private void BoxText(Graphics g, RectangleF rect, string value)
        {
            rect.Inflate(-1, -1);
            g.DrawRectangle(Pens.Red, rect.Left, rect.Top, rect.Width, rect.Height);

            if (!string.IsNullOrEmpty(value))
            {
                g.DrawLine(Pens.Yellow, rect.Left, rect.Bottom, rect.Right, rect.Top);
                g.DrawLine(Pens.Cyan, rect.Left, rect.Top, rect.Right, rect.Bottom);

                SizeF sz = g.MeasureString(value, TextDefaultFont);
                PointF tsz = new PointF(rect.Left + (rect.Width - sz.Width) / 2, rect.Top + (rect.Height - sz.Height) / 2);

                g.DrawString(value, TextDefaultFont, Brushes.Red, tsz);
            }
        }

        /// <summary>
        /// Draws text rotated by angle degrees around an anchor chosen by align. It returns the
        /// four corners of the text box in bitmap pixels, or null if drawing throws. A null brush
        /// falls back to black and a null font to the default font.
        /// </summary>
        public PointF[] DrawString(string text, Font font, Brush brush, PointF point, TextAlign align, float offX = 0, float offY = 0, float angle = 0, bool fillBackground = false, SolidBrush fillBrush = null, bool drawBox = false, Pen boxStyle = null, bool outlineText = false, SolidBrush outlinedBrush = null)
        {
            if (brush == null)
            {
                brush = Brushes.Black;
            }
            if (font == null)
            {
                font = TextDefaultFont;
            }

            float x0;
            float y0;
            Graphics g = Graphics.FromImage(this.TextureImage);
            try
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                SizeF size = g.MeasureString(text, font);
                PointF[] pos = new PointF[4];

                x0 = point.X;
                y0 = point.Y + this.TextureHeight - this.TextureImage.Height;

                // The integer value of align picks a cell in a 3 by 3 grid: value % 3 gives -1, 0
                // or 1 horizontally, and value / 3 does the same vertically. Value 4 gives (0, 0)
                // and centres the text on the point. Value 0 gives (-1, -1), which puts the text
                // centre half a width plus offX to the left and half a height plus offY above the
                // point.
                int factorx = ((int)align % 3) - 1;
                int factory = ((int)align / 3) - 1;

                float sin = (float)Math.Sin(angle * Math.PI / 180.0);
                float cos = (float)Math.Cos(angle * Math.PI / 180.0);

                float wx = size.Width / 2;
                float wy = size.Height / 2;

                // Moves the anchor to the text centre, with the offsets measured along the rotated
                // axes so the shift turns with the text.
                x0 = x0 + factorx * (wx + offX) * cos - factory * (wy + offY) * sin;
                y0 = y0 + factorx * (wx + offX) * sin + factory * (wy + offY) * cos;

                // These are the corners of the rotated box, taken clockwise from the top-left of
                // the unrotated text. With angle 0, wx 20 and wy 5 at centre (100, 50), they are
                // (80, 45), (120, 45), (120, 55) and (80, 55).
                pos[0] = new PointF(x0 - wx * cos + wy * sin, y0 - wx * sin - wy * cos);
                pos[1] = new PointF(x0 + wx * cos + wy * sin, y0 + wx * sin - wy * cos);
                pos[2] = new PointF(x0 + wx * cos - wy * sin, y0 + wx * sin + wy * cos);
                pos[3] = new PointF(x0 - wx * cos - wy * sin, y0 - wx * sin + wy * cos);

                try
                {
                    // Drawing happens in a frame centred on the text, so (-wx, -wy) is the text's
                    // top-left corner and rotation turns the text about its centre.
                    g.TranslateTransform(x0, y0);
                    if (angle != 0)
                        g.RotateTransform(angle);

                    PointF pp = new PointF(-wx, -wy);
                    // The background and box rectangle reach one pixel higher than the measured
                    // text.
                    RectangleF rr = new RectangleF(pp.X, pp.Y - 1, size.Width, size.Height + 1);

                    if (fillBackground && fillBrush != null && fillBrush.Color != Color.Transparent)
                    {
                        g.FillRectangle(fillBrush, rr);
                    }

                    // The box is drawn only for a visible pen. A custom dash style, zero width or
                    // a transparent colour suppresses it.
                    if (drawBox && boxStyle != null && boxStyle.DashStyle != System.Drawing.Drawing2D.DashStyle.Custom
                        && boxStyle.Width > 0 && boxStyle.Color != Color.Transparent)
                    {
                        g.DrawRectangle(boxStyle ?? Pens.Black, rr.X, rr.Y, rr.Width, rr.Height);
                    }
                    

                    if (!outlineText || outlinedBrush == null)
                    {
                        g.DrawString(text, font, brush, pp);
                    }
                    else
                    {
                        // Outlining needs a SolidBrush. Any other brush type throws here, and the
                        // catch below turns that into a null result.
                        Color textColor = ((SolidBrush)brush).Color;
                        using (Pen textPen = new Pen(textColor))
                        using (Pen outlinePen = new Pen(outlinedBrush.Color))
                        {
                            CustomDraw.DrawOutlinedText(g, text, font, 0, 0, textPen, outlinePen);
                        }
                    }

                    g.ResetTransform();
                    return pos;
                }
                catch (Exception ex)
                {
                    string st = ex.Message;
                }
            }
            finally
            {
                if (g != null)
                    g.Dispose();
            }

            // Reached only when drawing threw, so null means that no corners are available.
            return null;
        }

        /// <summary>
        /// Maps a TextLabel's style onto DrawString's arguments. A null label returns null. A null
        /// style draws centred black text in the default font, with no fill, box or outline.
        /// </summary>
        public PointF[] DrawLabel(TextLabel label, PointF point)
        {
            if (label == null) return null;

            string text = label.Text;
            
            LabelStyle style = label.Style;

            Font font = style != null && style.Font != null ? style.Font : TextDefaultFont;
            Brush brush = style != null ? style.Brush : Brushes.Black;
            // Fill and outline brushes are made only for non-transparent colours, so DrawString
            // skips those effects otherwise. Both brushes are disposed after drawing.
            SolidBrush fillBrush = style != null && style.FillColor != Color.Transparent ? new SolidBrush(style.FillColor) : null;
            Pen boxStyle = style != null ? style.BoxOutline : null;
            TextAlign alignment = (TextAlign)(style != null ? style.Align : 4);
            SolidBrush outlinedBrush = style != null && style.TextOutline != Color.Transparent ? new SolidBrush(style.TextOutline) : null;

            bool fillBgnd = style != null ? style.IsBgFilled : false;
            bool drawBox = style != null ? style.IsBoxVisible : false;
            bool outlineText = style != null ? style.IsOutlined : false;

            PointF[] result = this.DrawString(text, font, brush, point, alignment, 
                                label.Offset.X, label.Offset.Y, label.Angle,
                                fillBgnd, fillBrush, drawBox, boxStyle, 
                                outlineText, outlinedBrush);
            // The style's Brush is a new brush on each get, owned here.
            if (style != null)
                brush.Dispose();
            if (fillBrush != null)
                fillBrush.Dispose();
            if (outlinedBrush != null)
                outlinedBrush.Dispose();
            return result;
        }

        public void DrawSymbol(SymbolObject symbol, PointF point)
        {
            // A point equal to PointF.Empty, that is (0, 0), is taken as no position, and nothing
            // is drawn.
            if (symbol == null || point == PointF.Empty)
            {
                return;
            }

            using (Graphics g = Graphics.FromImage(this.TextureImage))
            {
                float x0 = point.X;
                float y0 = point.Y + this.TextureHeight - this.TextureImage.Height;

                symbol.DrawGDI(g, x0, y0);
            }
        }

        /// <summary>
        /// Get the texture width
        /// </summary>
        public int Width
        {
            get { return this.TextureImage.Width; }
        }

        /// <summary>
        /// Get the texture height
        /// </summary>
        public int Height
        {
            get { return this.TextureImage.Height; }
        }

        /// <summary>
        /// Draw the text texture
        /// </summary>
        /// <param name="is3D">Draw the text in 3D environment</param>
        public void DrawTexture(bool is3D)
        {
            // Height is the shift that puts the bitmap's bottom row at the viewport height. An
            // 800-pixel viewport and a 1080-pixel bitmap give -280, which is subtracted from every
            // tile's screen y.
            int Width = Viewer.Viewport.Width;
            int Height = Viewer.Viewport.Height - TextureHeight;

            int putRight = TextureWidth;

            Point3D[] rr = new Point3D[4];

            GL.Color3(Color.Transparent);
            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);

            foreach (Texture tt in textures)
            {
                Rectangle rect = tt.Bounds;

                // Every tile is re-uploaded from the bitmap on each call, so anything drawn since
                // the last call appears.
                tt.UpdateTexture(TextureImage);

                if (is3D)
                {
                    tt.Draw(TextureHeight);
                }
                else
                {
                    float left = rect.Left;
                    float right = rect.Right;
                    float top = rect.Top + Height;
                    float bottom = rect.Bottom + Height;

                    // Tile corners are converted from screen to world coordinates at depth 0, so
                    // the quad can be given with world-space vertices.
                    rr[0] = this.Viewer.ScreenToWorld(new PointF(left, top), 0);
                    rr[1] = this.Viewer.ScreenToWorld(new PointF(right, top), 0);
                    rr[2] = this.Viewer.ScreenToWorld(new PointF(right, bottom), 0);
                    rr[3] = this.Viewer.ScreenToWorld(new PointF(left, bottom), 0);

                    tt.Bind();
                    GL.Begin(PrimitiveType.Quads);

                    // Texture coordinate (0, 0) goes to the tile's top-left screen corner, so each
                    // tile's first bitmap row is drawn at its top edge.
                    GL.TexCoord2(0, 0); GL.Vertex2(rr[0].X, rr[0].Y);
                    GL.TexCoord2(1, 0); GL.Vertex2(rr[1].X, rr[1].Y);
                    GL.TexCoord2(1, 1); GL.Vertex2(rr[2].X, rr[2].Y);
                    GL.TexCoord2(0, 1); GL.Vertex2(rr[3].X, rr[3].Y);

                    GL.End();
                }
            }
            GL.Color3(Color.White);
        }

        /// <summary>
        /// Delete all textures
        /// </summary>
        public void DeleteTextures()
        {
            // Deleting GL textures needs a current context. Without one, the Texture objects are
            // only dropped from the lists.
            if (GraphicsContext.CurrentContext != null)
            {
                foreach (Texture tv in textures)
                {
                    tv.Delete();
                }
            }
            textures.Clear();
            texIDs.Clear();
        }

        public void DrawImage(Bitmap bmp, Rectangle rect)
        {
            using (Graphics g = Graphics.FromImage(this.TextureImage))
            {
                g.DrawImage(bmp, rect);
            }
        }

        public void DrawAxes(Rectangle rect, PointF[] points)
        {
            // points[0] is the shared start, and points[1] to points[3] are the ends of the x, y
            // and z axes, each labelled with its letter. Fewer than four points draws nothing.
            if (points == null || points.Length < 4) return;

            Pen p0 = Pens.Black;
            Brush b0 = Brushes.Black;
            string axes = "xyz";
            using (Font f0 = new Font("Arial", 10, FontStyle.Regular))
            using (Graphics g = Graphics.FromImage(this.TextureImage))
            {
                for (int ii = 0; ii < 3; ii++)
                {
                    g.DrawLine(p0, points[0], points[ii + 1]);
                    g.DrawString(axes.Substring(ii, 1), f0, b0, points[ii + 1]);
                }
            }
        }

		#region IDisposable Members

        /// <summary>
        /// Set on the first Dispose, so later calls do nothing.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Dispose memory
        /// </summary>
		public void Dispose()
		{
			this.Dispose(true);

            GC.SuppressFinalize(this);
		}

        /// <summary>
        /// Both Dispose() and the finalizer pass true, so even finalization disposes the bitmap and
        /// tries to delete the textures.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.TextureImage != null)
                        TextureImage.Dispose();

                    DeleteTextures();
                }

                disposed = true;
            }
        }

        // The destructor is called when the object is terminated.
        ~GLTextWriter()
        {
            this.Dispose();
        }

		#endregion
	}
}
