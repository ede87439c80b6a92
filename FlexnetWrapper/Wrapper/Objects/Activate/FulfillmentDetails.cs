/*
 * Holds a fulfillment's activation ID, start date, node ID list and ship-to address, all kept as
 * strings.
 */
using System.Collections.Generic;

namespace Flexnet.Wrapper.Objects.Activate
{
    public class FulfillmentDetails
    {
        public string activationId { get; set; }
        public string startDate { get; set; }
        public List<string> nodeIds { get; set; }
        public string shipToAddress { get; set; }
    }

}
