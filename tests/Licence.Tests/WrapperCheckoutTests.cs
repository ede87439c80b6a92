using System;
using System.IO;
using Flexnet.Wrapper;
using Flexnet.WrapperDongle;
using Xunit;

// The wrappers' checkout and host-ID paths against the licensing runtime stand-in.
public class WrapperCheckoutTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "licence-tests-" + Guid.NewGuid().ToString("N"));
    readonly string licFile;

    public WrapperCheckoutTests()
    {
        Directory.CreateDirectory(dir);
        licFile = Path.Combine(dir, "FID_1.lic");
        File.WriteAllText(licFile, "INCREMENT FEATURE vendor 1.0 permanent uncounted HOSTID=ANY SIGN=0\n");
    }

    public void Dispose() { Directory.Delete(dir, true); }

    [Fact]
    public void LicenceFileCheckoutIsRefusedWithTheRuntimesReason()
    {
        var wrapper = new FlexWrapper { gLicensePath = dir };
        wrapper.InitializeSoftware("P", "1.0");
        wrapper.Initialize();
        var result = wrapper.CheckoutLicensefile("FEATURE", "1.0", licFile);
        Assert.False(result.success);
        Assert.Contains("refused", result.errorMessage);
        Assert.DoesNotContain("Feature has expired", result.errorMessage);
    }

    [Fact]
    public void DongleCheckoutIsRefused()
    {
        var wrapper = new FlexWrapperDongle { gLicensePath = dir };
        wrapper.Initialize();
        var result = wrapper.CheckoutDongleFile("FEATURE", "1.0", licFile);
        Assert.False(result.success);
        Assert.Contains("refused", result.errorMessage);
    }

    [Fact]
    public void NodeLockIdIsReadFromTheHostIdResult()
    {
        var wrapper = new FlexWrapper { gLicensePath = dir };
        Assert.Matches("^[0-9a-f]{12}$", wrapper.GetNodeLockId());
        Assert.Matches("^[0-9a-f]{12}$", new FlexWrapperDongle { gLicensePath = dir }.GetNodeLockId());
    }
}
