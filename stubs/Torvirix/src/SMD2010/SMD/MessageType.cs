// Stand-in for the Torvirix vendor library (SMD 2010 types): the SMD message that carries a
// payload's bytes inside a signed payload.
using System;
using System.Xml.Serialization;

namespace Torvirix.SMD2010.SMD
{
    /// <summary>
    /// An SMD message: the payload bytes, written as base64 in a <c>data</c> element.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://ns.electronichealth.net.au/smd/xsd/Message/2010")]
    [XmlRoot("message", Namespace = "http://ns.electronichealth.net.au/smd/xsd/Message/2010", IsNullable = false)]
    public class MessageType
    {
        /// <summary>
        /// The payload.
        /// </summary>
        [XmlElement(DataType = "base64Binary", Order = 0)]
        public byte[] data { get; set; }
    }
}
