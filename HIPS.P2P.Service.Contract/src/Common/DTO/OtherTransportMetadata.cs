using System;
using System.Runtime.Serialization;
using HIPS.P2P.Service.Contract.Common.DTO;
using System.Xml.Serialization;

namespace HIPS.P2P.Service.Contract.Common.DTO
{
    /// <summary>
    /// Transport metadata that is out of the scope of P2P definition. For instance, if a mechanism other than XML Digital Signature was used to bind the Transport Identifier to the message,
    /// additional binary security token and binding metadata might be provided via this structure. Other data such as the declared IP address of the initiating upload gateway could be provided 
	/// for audit purposes. Currently there are two mandatory data elements that need to be present as part of the other transport metadata family, xml_signature and usage_endpoint_security_token

    /// </summary>
    [DataContract(Namespace = "http://torvirix.hips.p2p/2014/03"), KnownType(typeof(PersistedDTOBase))]
    public class OtherTransportMetadata: PersistedDTOBase
    {
        /// <summary>
        /// Gets or sets the metadata type that describes  this metadata element
        /// </summary>
        [DataMember(IsRequired = true)]
        public Uri MetadataType { get; set; }

        /// <summary>
        /// Gets or sets the metadata value that identifies the value of this metadata element.The metadata value would uniquely identified by the metadata type
        /// </summary>
        [DataMember(IsRequired = true)]
        [XmlElement(Order = 1)]
        public Object MetadataValue { get; set; }
    }
}
