namespace Flexnet.WrapperDongle.Helpers
{
    public static class Settings
    {
        /// <summary>
        /// Activation, deactivation and info calls append "?call=..." to this base URL.
        /// </summary>
        public static string proxyUrl = "https://www.license-server.example/api/r3s/";
        public static string timeUrl = "http://www.license-server.example";
        public static string webUrl = "http://www.vendor-support.example/devs";
        public static string buyUrl = "http://www.vendor-support.example/devs";
        public static string updateUrl = "http://www.vendor-support.example/devs";
        public static string mailSupport = "mailto:support@vendor-support.example";
        /// <summary>
        /// Base URL of the demo account and usage-tracking service; DemoLicense appends the
        /// function name (the value of DemoLicense's own urlService).
        /// </summary>
        public static string demoUrl = "https://www.demo-analytics.example/wp-json/v2/demo/";



    }
}
