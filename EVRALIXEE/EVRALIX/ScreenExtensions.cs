using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVRALIX
{
    public static class ScreenExtensions
    {
        private enum DeviceCap
        {
            VERTRES = 8,
            DESKTOPVERTRES = 117,
            DESKTOPHORZRES = 118
        }

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint([In]System.Drawing.Point pt, [In]uint dwFlags);

        [DllImport("Shcore.dll")]
        private static extern IntPtr GetDpiForMonitor([In]IntPtr hmonitor, [In]DpiType dpiType, out uint dpiX, out uint dpiY);

        /// <summary>
        /// Windows 8 reports version 6.2; 6.0 and 6.1 are Vista and 7.
        /// </summary>
        public static bool IsWindows8OrNewer()
        {
            var v = Environment.OSVersion;
            return (v.Platform == PlatformID.Win32NT &&
                    ((v.Version.Major > 6) ||
                     (v.Version.Major == 6 && v.Version.Minor >= 2)));
        }

        public static void GetDpi(this Screen screen, DpiType dpiType, out uint dpiX, out uint dpiY)
        {
            // The point sits one pixel inside the screen's top-left corner, so the nearest-monitor
            // lookup resolves to this screen and not a neighbour sharing the edge.
            var point = new System.Drawing.Point(screen.Bounds.Left + 1, screen.Bounds.Top + 1);
            var hmonitor = MonitorFromPoint(point, 2 /*MONITOR_DEFAULTTONEAREST*/);

            // GetDpiForMonitor exists only from Windows 8.1. Windows 8 and, without a manifest,
            // 8.1 and later all report 6.2, so the call itself tells: where it is missing, the GDI
            // path gives the one system DPI for every monitor.
            if (IsWindows8OrNewer())
            {
                try
                {
                    GetDpiForMonitor(hmonitor, dpiType, out dpiX, out dpiY);
                    return;
                }
                catch (EntryPointNotFoundException) { }
                catch (DllNotFoundException) { }
            }
            // Codebase will need to be changed to remain compatible with Windows 7 or
            // lower systems, or remain in 'legacy mode'.
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                dpiX = (uint)g.DpiX;
                dpiY = (uint)g.DpiY;
            }
        }
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, DeviceCap nIndex);
        public static int GetSystemDpi()
        {

            System.Drawing.SizeF dpi;
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                IntPtr desktop = g.GetHdc();
                int LogicalScreenHeight = GetDeviceCaps(desktop, DeviceCap.VERTRES);
                // DESKTOPVERTRES gives the physical height while VERTRES gives the scaled logical
                // height, so their ratio is the scale factor; 1080 over 720 gives 96 times 1.5, or
                // 144.
                int PhysicalScreenHeight = GetDeviceCaps(desktop, DeviceCap.DESKTOPVERTRES);
                g.ReleaseHdc(desktop);

                dpi = new System.Drawing.SizeF()
                {
                    Width = 96f * PhysicalScreenHeight / LogicalScreenHeight,
                    Height = 96f * PhysicalScreenHeight / LogicalScreenHeight
                };
            }
            // Both axes use the same ratio, and the cast truncates any fraction.
            return (int)dpi.Width;
        }
    }
}
