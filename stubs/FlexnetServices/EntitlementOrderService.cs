// Stand-in for the licence wrapper's web reference to the licensing vendor's entitlement back office
// (a SOAP service this build cannot reach): the types and calls FlexWrapper uses. The service answers
// every request with a failure, so no entitlement is listed or changed.
using System;

namespace Flexnet.Wrapper.EntitlementOrderService
{
    public enum StatusType { SUCCESS, FAILURE, PARTIAL }

    public enum datedSearchType { ON, BEFORE, AFTER }

    public class StatusInfoType
    {
        public StatusType status { get; set; }
        public string reason { get; set; }
    }

    public class SimpleQueryType
    {
        public string value { get; set; }
    }

    public class DateQueryType
    {
        public DateTime value { get; set; }
        public datedSearchType searchType { get; set; }
    }

    public class searchActivatableItemDataType
    {
        public SimpleQueryType productName { get; set; }
        public DateQueryType versionDate { get; set; }
        public DateQueryType expirationDate { get; set; }
    }

    public class searchActivatableItemRequestType
    {
        public searchActivatableItemDataType activatableItemSearchCriteria { get; set; }
        public string batchSize { get; set; }
        public string pageNumber { get; set; }
    }

    public class activationIdType
    {
        public string id { get; set; }
    }

    public class activatableItemDataType
    {
        public activationIdType activationId { get; set; }
        public int numberOfCopies { get; set; }
        public int numberOfRemainingCopies { get; set; }
        public DateTime startDate { get; set; }
        public DateTime expirationDate { get; set; }
        public DateTime versionDate { get; set; }
    }

    public class activatableItemDetailType
    {
        public string entitlementId { get; set; }
        public string soldTo { get; set; }
        public string shipToAddress { get; set; }
        public string shipToEmail { get; set; }
        public activatableItemDataType activatableItemData { get; set; }
    }

    public class searchActivatableItemResponseType
    {
        public StatusInfoType statusInfo { get; set; }
        public activatableItemDetailType[] activatableItem { get; set; }
    }

    public class entitlementPKType
    {
        public string entitlementId { get; set; }
    }

    public class entitlementIdentifierType
    {
        public entitlementPKType primaryKeys { get; set; }
    }

    public class updateLineItemDataType
    {
        public activationIdType activationId { get; set; }
        public DateTime startDate { get; set; }
        public DateTime versionDate { get; set; }
        public DateTime expirationDate { get; set; }
    }

    public class updateEntitlementLineItemDataType
    {
        public entitlementIdentifierType entitlementIdentifier { get; set; }
        public updateLineItemDataType[] lineItemData { get; set; }
    }

    public class failedUpdateEntitlementLineItemDataType
    {
        public string reason { get; set; }
    }

    public class updateEntitlementLineItemResponseType
    {
        public StatusInfoType statusInfo { get; set; }
        public failedUpdateEntitlementLineItemDataType[] failedData { get; set; }
    }

    public class EntitlementOrderService
    {
        private static StatusInfoType Refused()
        {
            return new StatusInfoType { status = StatusType.FAILURE, reason = "The entitlement service is not available." };
        }

        public searchActivatableItemResponseType getActivatableItemsQuery(searchActivatableItemRequestType request)
        {
            return new searchActivatableItemResponseType { statusInfo = Refused() };
        }

        public updateEntitlementLineItemResponseType updateEntitlementLineItem(updateEntitlementLineItemDataType[] request)
        {
            return new updateEntitlementLineItemResponseType { statusInfo = Refused() };
        }
    }
}
