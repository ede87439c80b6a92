// Stand-in for the licence wrapper's web reference to the licensing vendor's licence service: the
// request types that Common builds (no call of the service is made anywhere).
using System;

namespace Flexnet.Wrapper.LicenseService
{
    public class createFulfillmentDataType
    {
        public bool startDateSpecified { get; set; }
        public DateTime startDate { get; set; }
        public string activationId { get; set; }
        public string[] nodeIds { get; set; }
        public string shipToAddress { get; set; }
    }

    public class fulfillmentPKType
    {
        public string fulfillmentId { get; set; }
    }

    public class fulfillmentIdentifierType
    {
        public fulfillmentPKType primaryKeys { get; set; }
    }

    public class returnFulfillmentDataType
    {
        public fulfillmentIdentifierType fulfillmentIdentifier { get; set; }
        public bool overridePolicy { get; set; }
        public bool overridePolicySpecified { get; set; }
    }
}
