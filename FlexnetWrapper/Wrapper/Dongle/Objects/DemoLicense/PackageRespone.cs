using System.Collections.Generic;

namespace Flexnet.Wrapper.Dongle.Objects.DemoLicense
{
    /// <summary>
    /// Reply of the demo service's getupgradepackages call.
    /// </summary>
    class PackageRespone
    {
        public string Status { get; set; }
        public List<PackageInfo> ReturnedData { get; set; }
        public string Exception { get; set; }
    }
}
