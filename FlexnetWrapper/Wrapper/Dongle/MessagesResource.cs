namespace Flexnet.Wrapper.Dongle
{
    /// <summary>
    /// The wrapper's message texts (errorMessage of an XmlResult), read by both licence wrappers.
    /// </summary>
    internal static class MessagesResource
    {
        internal static string NetworkError { get { return "No network connection is available."; } }
        internal static string FNOError { get { return "The licensing back office reported an error."; } }
        internal static string PhpError { get { return "The licence service reported an error."; } }
        internal static string FailedActivation { get { return "The activation failed."; } }
        internal static string FailedDeactivation { get { return "The deactivation failed."; } }
        internal static string GetInfoError { get { return "The licence information could not be read."; } }
    }
}
