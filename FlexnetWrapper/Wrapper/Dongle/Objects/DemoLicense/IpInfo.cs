namespace Flexnet.Wrapper.Dongle.Objects.DemoLicense
{
    /// <summary>
    /// The part of the IP information reply that DemoLicense reads.
    /// </summary>
    class IpInfo
    {
        public string Country { get; set; }
    }
}
