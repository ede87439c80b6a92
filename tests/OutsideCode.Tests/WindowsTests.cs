using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

// The program's window code on the Win32 stand-in (stubs/Win32), as Mono runs it under Xvfb.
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
}
