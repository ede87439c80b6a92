/*
 * Result containers handed back by the wrapper. XmlResult and ForeignData are exposed to COM
 * through an AutoDual class interface and marked serialisable. Their constructors give every
 * property a non-null default, and their InnerXml and InnerText properties serialise the object
 * through Helpers.Common.SerializeToXml on every read. The GetInfo classes hold a status, an error
 * code and a list of license records, each with its product and seat counts.
 */
using Flexnet.WrapperDongle.Helpers;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

namespace Flexnet.WrapperDongle.Objects
{
    #region

    [Serializable, ClassInterface(ClassInterfaceType.AutoDual)]
    public class ForeignData
    {
        public ForeignData()
        {
            foreignError = 0;
            foreignMessage = string.Empty;
            failedResponse = new XmlDocument();
        }

        public XmlNode failedResponse { get; set; }


        public int foreignError { get; set; }

        public string foreignMessage { get; set; }
        /// <summary>
        /// This value is computed, not stored: each read serialises the whole object again.
        /// </summary>
        public string InnerXml { get { return Helpers.Common.SerializeToXml(this).InnerXml; } }
        public string InnerText
        {
            get { return Helpers.Common.SerializeToXml(this).InnerText; }
        }
    }

    public class GetInfoResponse
    {
        public string Status { get; set; }
        public string Exception { get; set; }
        public List<GetInfoReturnData> ReturnedData { get; set; }
        public int Error { get; set; }
    }
    public class GetInfoReturnData
    {
        public string id { get; set; }
        public string fulfillmentDate { get; set; }
        public string uniqueId { get; set; }
        public string licenseText { get; set; }
        public string expirationDate { get; set; }
        public string versionDate { get; set; }
        public string state { get; set; }
        public Product product { get; set; }
    }
    public class Product
    {
        public string productName { get; set; }
        public string productVersion { get; set; }
        /// <summary>
        /// Seat counts are kept as strings, so callers must parse them before doing any arithmetic.
        /// </summary>
        public string seatsUsed { get; set; }
        public string seatsAvailable { get; set; }
        public string seatsTotal { get; set; }
    }
    [Serializable, ClassInterface(ClassInterfaceType.AutoDual)]
    public class XmlResult
    {
        public XmlResult()
        {
            error = 0;
            errorMessage = string.Empty;
            foreignData = new ForeignData();
            result = new XmlDocument();
            // A new result starts out as a success, with error 0, an empty message and empty XML
            // documents.
            success = true;
        }

        public int error { get; set; }

        public string errorMessage { get; set; }

        public ForeignData foreignData { get; set; }

        public XmlNode result { get; set; }

        public bool success { get; set; }

        /// <summary>
        /// Unlike ForeignData.InnerXml, this returns OuterXml, so the serialised root element is
        /// part of the text.
        /// </summary>
        public string InnerXml { get { return Helpers.Common.SerializeToXml(this).OuterXml; } }
        public string InnerText
        {
            get { return Helpers.Common.SerializeToXml(this).InnerText; }
        }
    }
    #endregion
}
