using System.IO;
using System.Xml;

namespace Flexnet.Wrapper.Helpers
{
    /// <summary>
    /// The XML writer SerializeToXml serializes through, into a text writer.
    /// </summary>
    internal class XmlParser : XmlTextWriter
    {
        internal XmlParser(TextWriter writer) : base(writer)
        {
        }
    }
}
