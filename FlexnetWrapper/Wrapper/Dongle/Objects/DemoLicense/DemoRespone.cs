namespace Flexnet.Wrapper.Dongle.Objects.DemoLicense
{
    /// <summary>
    /// Reply of the demo service: Status is "Success" or not, ReturnedData the value ("-999" for
    /// none), Exception the reason of a failure.
    /// </summary>
    public class DemoRespone
    {
        public string Status { get; set; }
        public string ReturnedData { get; set; }
        public string Exception { get; set; }
    }
}
