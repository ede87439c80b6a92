// Stand-in for OpenTK's GLControl (not served by any registry): a UserControl that makes an OpenGL
// context on the X11 window that Mono's Windows Forms creates for it, through OpenTK 2.0.0, and offers
// the members the program calls (MakeCurrent, SwapBuffers, VSync). Under Xvfb, Mesa draws.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        IGraphicsContext context;
        IWindowInfo windowInfo;
        bool vsync;

        static GLControl()
        {
            // The window-info path below is X11's; an installed SDL2 must not take over the backend.
            Toolkit.Init(new ToolkitOptions { Backend = PlatformBackend.PreferX11 });
        }

        public GLControl()
        {
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = false;
        }

        /// <summary>Swap interval 1 when true; kept until the context exists.</summary>
        public bool VSync
        {
            get { return vsync; }
            set
            {
                vsync = value;
                if (context != null)
                    context.SwapInterval = value ? 1 : 0;
            }
        }

        public void MakeCurrent()
        {
            if (context != null)
                context.MakeCurrent(windowInfo);
        }

        public void SwapBuffers()
        {
            if (context != null)
                context.SwapBuffers();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (DesignMode)
                return;
            // Mono's X11 driver keeps its display connection, root window and screen in static fields;
            // the control's Handle is its X11 client window.
            Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            const BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            IntPtr display = (IntPtr)x11.GetField("DisplayHandle", flags).GetValue(null);
            IntPtr root = (IntPtr)x11.GetField("RootWindow", flags).GetValue(null);
            int screen = (int)x11.GetField("ScreenNo", flags).GetValue(null);
            windowInfo = Utilities.CreateX11WindowInfo(display, screen, Handle, root, IntPtr.Zero);
            context = new GraphicsContext(new GraphicsMode(new ColorFormat(8, 8, 8, 0), 24, 8), windowInfo);
            context.MakeCurrent(windowInfo);
            ((IGraphicsContextInternal)context).LoadAll();
            context.SwapInterval = vsync ? 1 : 0;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (context != null)
            {
                context.Dispose();
                context = null;
            }
            if (windowInfo != null)
            {
                windowInfo.Dispose();
                windowInfo = null;
            }
            base.OnHandleDestroyed(e);
        }

        protected override void OnResize(EventArgs e)
        {
            if (context != null)
                context.Update(windowInfo);
            base.OnResize(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Without a context (designer) the control shows its back colour; with one, the Paint
            // handlers draw through GL.
            if (context == null)
                e.Graphics.Clear(BackColor);
            base.OnPaint(e);
        }
    }
}
