/*
 * Plain property classes that hold the parts of an activation reply: a status string, an integer
 * error code, a list of activated records, and an exception block with an overall status and a
 * list of failed fulfillments, each with its reason. None of them has logic, and StatusInfo is
 * public so the deactivation classes can reuse it.
 */
using System.Collections.Generic;

namespace Flexnet.WrapperDongle.Objects.Activate
{
    #region Response Classes
    internal class ActivateResponse {
        public string Status { get; set; }
        public ActivateException Exception { get; set; }
        public List<ActivationData> ActivatedData { get; set; }
        public int Error { get; set; }
    }
    internal class ActivateException {
        public StatusInfo statusInfo { get; set; }
        public List<FailedData> failedData { get; set; }
    }
    public class FailedData {
        public FulfillmentDetails fulfillment { get; set; }
        public string reason { get; set; }
    }
    public class FulfillmentDetails {
        public string activationId { get; set; }
        public string startDate { get; set; }
        public List<string> nodeIds { get; set; }
        public string shipToAddress { get; set; }
    }
    public class StatusInfo {
        public string status { get; set; }
        public string reason { get; set; }
    }

    /// <summary>
    /// One activated record, which holds a single licenseText and also a licenseFiles list in which
    /// each entry pairs a file definition name with its own text.
    /// </summary>
    internal class ActivationData
    {
        public int recordRefNo { get; set; }
        public string uniqueId { get; set; }
        public string fulfillmentId { get; set; }
        public string licenseText { get; set; }
        public List<LicenseInfo> licenseFiles { get; set; }
    }
    internal class LicenseInfo
    {
        public string licenseFileDefinitionName { get; set; }
        public string licenseText { get; set; }
    }
    #endregion
}
