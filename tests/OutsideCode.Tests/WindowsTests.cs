using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EVRALIX;
using OpenTK.Graphics.OpenGL;
using Xunit;

// The program's window code on the Win32 and GLControl stand-ins (stubs/), as Mono runs it under Xvfb.
public class WindowsTests
{
    static T OnSta<T>(Func<T> f)
    {
        T result = default(T);
        Exception error = null;
        var t = new Thread(() => { try { result = f(); } catch (Exception e) { error = e; } });
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        t.Join();
        if (error != null) throw error;
        return result;
    }

    [Fact]
    public void TheCaptureDialogGetsTheMdiViewsTopFirst()
    {
        var order = OnSta(() =>
        {
            using (var main = new Form { IsMdiContainer = true, Width = 800, Height = 600 })
            {
                main.Show();
                var a = new Form { MdiParent = main, Text = "A" };
                var b = new Form { MdiParent = main, Text = "B" };
                a.Show();
                b.Show();
                a.Activate();
                Application.DoEvents();
                return string.Join(",", ControlsHelper.GetChildrenSortedByZOrder(main).Select(f => f.Text));
            }
        });
        Assert.Equal("A,B", order);
    }

    static void Settle()
    {
        var clock = Stopwatch.StartNew();
        while (clock.ElapsedMilliseconds < 300)
            Application.DoEvents();
    }

    [Fact]
    public void AWindowCaptureHoldsWhatTheWindowShows()
    {
        var pixel = OnSta(() =>
        {
            using (var form = new Form { BackColor = Color.Red, Width = 200, Height = 150 })
            {
                form.Show();
                // the X server paints the window when it gets to it: a loaded machine may take a while
                var clock = Stopwatch.StartNew();
                Color seen;
                do
                {
                    Settle();
                    using (Bitmap capture = WinCapture.PrintWindow(form.Handle))
                        seen = capture.GetPixel(capture.Width / 2, capture.Height / 2);
                } while (seen.ToArgb() != Color.Red.ToArgb() && clock.ElapsedMilliseconds < 10000);
                return seen;
            }
        });
        Assert.Equal(Color.Red.ToArgb(), pixel.ToArgb());
    }

    [Fact]
    public void AGLViewCaptureHoldsWhatGLDrew()
    {
        var pixel = OnSta(() =>
        {
            using (var form = new Form { Width = 200, Height = 150 })
            {
                var view = new OpenTK.GLControl { Dock = DockStyle.Fill, VSync = false };
                form.Controls.Add(view);
                form.Show();
                Settle();
                view.MakeCurrent();
                GL.ClearColor(0f, 1f, 0f, 1f);
                GL.Clear(ClearBufferMask.ColorBufferBit);
                using (Bitmap capture = WinCapture.OpenGL2Bitmap(view, new Rectangle(10, 10, 40, 20)))
                    return capture.GetPixel(20, 10);
            }
        });
        Assert.Equal(Color.Lime.ToArgb(), pixel.ToArgb());
    }
}
