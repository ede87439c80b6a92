/*
 * Carries a status and the reason given for it, both as plain strings.
 */
namespace Flexnet.Wrapper.Objects.Activate
{
    public class StatusInfo
    {
        public string status { get; set; }
        public string reason { get; set; }
    }
}
