// Stand-in for the NEPS national provider directory: one interaction (ELS) record of an organisation in the data file.
using System.Xml.Serialization;

namespace Neps
{
    /// <summary>
    /// An interaction record of the organisation it sits in; its target is that organisation's
    /// HPI-O.
    /// </summary>
    public class InteractionEntry
    {
        [XmlAttribute("payloadScheme")]
        public string PayloadScheme { get; set; }

        [XmlAttribute("serviceInterface")]
        public string ServiceInterface { get; set; }

        [XmlAttribute("serviceEndpoint")]
        public string ServiceEndpoint { get; set; }

        [XmlAttribute("delegate")]
        public string Delegate { get; set; }

        [XmlElement("certRef")]
        public CertRefEntry[] CertRefs { get; set; }
    }
}
