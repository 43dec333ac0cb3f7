/*
 * Holds one stored sealed message for XML serialisation: its metadata element, followed by one
 * element of any name kept as raw XML.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Smr
{
/// <summary>
/// A stored sealed message: its metadata and its encrypted payload as XML.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
[Serializable]
public class SealedMessageType {
    
    private MessageMetadataType metadataField;
    
    private System.Xml.XmlElement AnyField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public MessageMetadataType metadata {
        get {
            return this.metadataField;
        }
        set {
            this.metadataField = value;
        }
    }
    
    /// <summary>
    /// XmlAnyElement takes the element that follows metadata, whatever its name, without mapping it
    /// to a type. This class does not decrypt it.
    /// </summary>
    [System.Xml.Serialization.XmlAnyElementAttribute(Order=1)]
    public System.Xml.XmlElement Any {
        get {
            return this.AnyField;
        }
        set {
            this.AnyField = value;
        }
    }
}
}
