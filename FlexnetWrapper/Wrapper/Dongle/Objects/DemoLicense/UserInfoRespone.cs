namespace Flexnet.Wrapper.Dongle.Objects.DemoLicense
{
    /// <summary>
    /// Reply of the demo service's getuserinfo call.
    /// </summary>
    class UserInfoRespone
    {
        public string Status { get; set; }
        public UserInfo ReturnedData { get; set; }
        public string Exception { get; set; }
    }

    class UserInfo
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string TelephoneNumber { get; set; }
        public string Organization { get; set; }
        public string OrganizationAddress { get; set; }
        public string ActivationCode { get; set; }
        public string CountryCode { get; set; }
        public string Occupation { get; set; }
    }
}
