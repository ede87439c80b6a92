using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The licence dialogs of the main program, run by the LicenceForms helper in a process of their own
// (their code ends the process). The licence files and the INI file go to a folder of the test.
public class LicenceFormsTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "licence-forms-" + Guid.NewGuid().ToString("N"));

    public LicenceFormsTests() { Directory.CreateDirectory(dir); }

    public void Dispose() { Directory.Delete(dir, true); }

    string Run(string scenario, out int exitCode)
    {
        var exe = Path.Combine(Path.GetDirectoryName(typeof(LicenceFormsTests).Assembly.Location), "LicenceForms.exe");
        var psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + scenario + " \"" + dir + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
        using (var p = Process.Start(psi))
        {
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(120000));
            exitCode = p.ExitCode;
            return output;
        }
    }

    // At start the INI file says a trial licence is activated: its checkout is refused, so the
    // activation dialog opens; the code typed there is refused too, and closing the dialog ends the
    // program with 0.
    [Fact]
    public void StartCheckRefusesTheIniLicenceAndTheCodeTypedInTheDialog()
    {
        int code;
        string output = Run("start", out code);
        Assert.Contains("activation dialog: licence code", output);
        Assert.Contains("message: Cannot connect to the licensing server", output);
        Assert.Equal(0, code);
        Assert.Contains("checkout refused", File.ReadAllText(Path.Combine(dir, "activation.log")));
    }

    // The licence manager opened from the menu without an activated licence says so and ends the
    // program with 0.
    [Fact]
    public void LicenceManagerWithoutLicenceEndsTheProgram()
    {
        int code;
        string output = Run("manager", out code);
        Assert.Contains("message: Your license is not activated.", output);
        Assert.Equal(0, code);
    }
}
