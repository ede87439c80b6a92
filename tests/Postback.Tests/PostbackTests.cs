using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class PostbackTests
{
    static void RunMain(string[] args)
    {
        var main = Assembly.Load("Postback").GetType("Postback.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        main.Invoke(null, new object[] { args });
    }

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
    public void PutsTheTextOnTheClipboardUnderTheRunCompleteFormat()
    {
        var text = OnSta(() =>
        {
            RunMain(new[] { "run 42 done" });
            var data = Clipboard.GetDataObject();
            return data.GetData(data.GetFormats()[0]) as string;
        });
        Assert.Equal("run 42 done", text);
    }

    [Fact]
    public void WithNoArgumentLeavesTheClipboardAlone()
    {
        var text = OnSta(() =>
        {
            Clipboard.SetText("untouched");
            RunMain(new string[0]);
            return Clipboard.GetText();
        });
        Assert.Equal("untouched", text);
    }
}
