/*
 * Holds five plain string values for a package, namely idversion, versiondate, product, url and
 * destination, with no logic or checks.
 */
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

namespace Flexnet.Wrapper.Dongle.Objects.DemoLicense
{
    /// <summary>
    /// Without an access modifier the class is internal, and each auto-property starts as null
    /// until set.
    /// </summary>
    class PackageInfo
    {
        public string idversion { get; set; }
        public string versiondate { get; set; }
        public string product { get; set; }
        public string url { get; set; }
        public string destination { get; set; }
    }
}
