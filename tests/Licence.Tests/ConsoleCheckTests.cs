using System.Diagnostics;
using System.IO;
using Xunit;

// The console licence check, started as its users start it: its exit code is the licence kind.
public class ConsoleCheckTests
{
    static readonly int[] FeatureIds = { 71617983, 71617965, 49907279, 77942658 };

    static int Run(string args)
    {
        var exe = Path.Combine(Path.GetDirectoryName(typeof(ConsoleCheckTests).Assembly.Location), "EFDC_LIC.exe");
        var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + args) { UseShellExecute = false, RedirectStandardOutput = true };
        using (var p = Process.Start(psi))
        {
            p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(120000));
            return p.ExitCode;
        }
    }

    // Mono gives no common Documents folder, so each form stops at the check's first path (its
    // "Exception:" branch) and ends with 0: never a licensed feature.
    [Theory]
    [InlineData("")]
    [InlineData("83 0")]
    [InlineData("83 -1")]
    [InlineData("x y 83")]
    [InlineData("demo_tracklog")]
    public void EveryArgumentFormEndsUnlicensed(string args)
    {
        int code = Run(args);
        Assert.DoesNotContain(code, FeatureIds);
        Assert.Equal(0, code);
    }
}
