/*
 * Captures screen content as bitmaps in two ways: user32 calls render a native window into a
 * bitmap's device context, or pixels are read back from the current OpenGL context of a GLControl.
 * It also converts control points into coordinates relative to the monitor that holds the control.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace EVRALIX {
	/// <summary>
	/// This class handles window capture
	/// </summary>
	public class WinCapture {
		public const string USER32_DLL = "user32.dll";

		[DllImport(USER32_DLL)]
		static extern int SetForegroundWindow(System.IntPtr hWnd);

		[DllImport(USER32_DLL)]
		static extern System.IntPtr ShowWindow(System.IntPtr hWnd, int nFlags);

		/// <summary>
		/// The out Rect is filled in field order, and Rect declares its fields as Left, Top, Right,
		/// Bottom.
		/// </summary>
		[DllImport(USER32_DLL)]
		public static extern System.IntPtr GetWindowRect(System.IntPtr hWnd, out Rect rect);

		[DllImport(USER32_DLL)]
		public static extern bool PrintWindow(System.IntPtr hWnd, System.IntPtr hdcBlt, int nFlags);

		#region Public static methods
		/// <summary>
		/// Converts a control point to coordinates relative to the control's current monitor
		/// </summary>
		/// <param name="self"></param>
		/// <param name="location"></param>
		/// <returns></returns>
		public static Point PointToCurrentScreen(Control self, Point location) {
			Rectangle r = Screen.FromControl(self).Bounds;
			Point p = self.PointToScreen(location);
			// For example, on a monitor whose bounds start at X 1920, the screen point 2000,100
			// becomes 80,100.
			return new Point(p.X - r.X, p.Y - r.Y);
		}

        public static System.Drawing.Bitmap PrintWindow(System.IntPtr hwnd, int w = 0, int h = 0) {
            Rect rc;
            GetWindowRect(hwnd, out rc);

            System.Drawing.Bitmap bmp;
            // The window's own size is used unless both w and h are non-zero.
            if (w == 0 || h == 0) {
                bmp = new System.Drawing.Bitmap(rc.Width, rc.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }
            else {
                bmp = new System.Drawing.Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }
            var gfxBmp = System.Drawing.Graphics.FromImage(bmp);
            var hdcBitmap = gfxBmp.GetHdc();
            PrintWindow(hwnd, hdcBitmap, 0);
            // The borrowed device context is released before the Graphics is disposed, as GetHdc
            // requires.
            gfxBmp.ReleaseHdc(hdcBitmap);
            gfxBmp.Dispose();

            return bmp;
        }

        /// <summary>
        /// Converts OpenGL control area to bitmap
        /// </summary>
        /// <param name="control"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap OpenGL2Bitmap(OpenTK.GLControl control, Rectangle r) {
            var x = r.X;
            // OpenGL counts rows from the bottom, so the top edge is flipped. With a client height
            // of 600, r.Y of 100 and r.Height of 200, reading starts at row 300.
            var y = control.ClientSize.Height - r.Y - r.Height;
            Rectangle rect = new Rectangle(0, 0, r.Width, r.Height);
            if (OpenTK.Graphics.GraphicsContext.CurrentContext == null) {
                throw new GraphicsContextMissingException();
            }

            var bmp = new System.Drawing.Bitmap(rect.Width, rect.Height);
            var data = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.WriteOnly,
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            // Bgr with unsigned bytes matches the byte order of a 24bpp GDI bitmap, so pixels go
            // straight into the locked buffer.
            GL.ReadPixels(x, y, r.Width, r.Height, PixelFormat.Bgr, PixelType.UnsignedByte, data.Scan0);
            bmp.UnlockBits(data);
            // Rows arrive bottom first, and Rotate180FlipX amounts to a vertical flip that puts
            // the image upright.
            bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);

            return bmp;
        }
		#endregion
	}
}
