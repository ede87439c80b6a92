/*
 * Property classes for a deactivation reply, built like the activation ones: a status, an integer
 * error, returned data, and an exception block listing failed fulfillments with their reasons. The
 * Activate namespace is imported for StatusInfo, which both replies share.
 */
using Flexnet.WrapperDongle.Objects.Activate;
using System.Collections.Generic;

namespace Flexnet.WrapperDongle.Objects.Deactivate
{
    public class DeactivateException
    {
        public StatusInfo statusInfo { get; set; }
        public List<DeactivateFailedData> failedData { get; set; }
        /// <summary>
        /// The exception block also carries its own ReturnedData, so status details can sit on the
        /// response or on its exception.
        /// </summary>
        public DeactivationData ReturnedData { get; set; }
    }
    public class DeactivateFailedData
    {
        public FailedFulfillment fulfillment { get; set; }
        public string reason { get; set; }
    }
    public class DeactivateResponse
    {
        public string Status { get; set; }
        public DeactivationData ReturnedData { get; set; }

        public DeactivateException Exception { get; set; }
        public int Error { get; set; }
    }
    public class DeactivationData
    {
        public StatusInfo statusInfo { get; set; }
        public string Exception { get; set; }
    }
    public class FailedFulfillment
    {
        public int partialCount { get; set; }
        public int overDraftCount { get; set; }
        public bool overridePolicy { get; set; }
        public FulfillmentIdentifier fulfillmentIdentifier { get; set; }
    }
    public class FulfillmentIdentifier
    {
        public string uniqueId { get; set; }
    }
}
