using System.Xml;
using Flexnet.WrapperDongle.Helpers;

namespace Flexnet.WrapperDongle.Objects
{
    /// <summary>
    /// Common result for every COM method: success, a negative wrapper error code, the message,
    /// native or service error details, and any returned XML.
    /// </summary>
    public class XmlResult
    {
        public bool success { get; set; }
        public int error { get; set; }
        public string errorMessage { get; set; }
        public ForeignData foreignData { get; set; }
        public XmlNode result { get; set; }

        public string InnerXml
        {
            // Serializes the whole object, including result and foreignData, with XmlSerializer on
            // each read; GetNodeLockId parses this form.
            get { return Common.SerializeToXml(this).OuterXml; }
        }
    }
 }
