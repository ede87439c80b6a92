/*
 * Pairs a license file definition name with its license text; internal to this assembly.
 */
using Newtonsoft.Json;

namespace Flexnet.Wrapper.Objects.Activate
{
    internal class LicenseInfo
    {
        public string licenseFileDefinitionName { get; set; }
        public string licenseText { get; set; }
    }
}
