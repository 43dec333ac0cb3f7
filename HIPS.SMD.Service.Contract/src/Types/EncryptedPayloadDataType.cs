/*
 * Wraps one element of encrypted content for XmlSerializer, binding it as an untyped XmlElement
 * rather than a typed class.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types
{
/// <summary>
/// The xenc:EncryptedData element of an encrypted payload, kept as XML.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/xsp/xsd/EncryptedPayload/2010")]
[Serializable]
public class EncryptedPayloadDataType {
    
    private System.Xml.XmlElement EncryptedDataField;
    
    /// <summary>
    /// Only a child named EncryptedData in the XML Encryption namespace binds here, and its content
    /// stays exactly as it was read.
    /// </summary>
    [System.Xml.Serialization.XmlAnyElementAttribute("EncryptedData", Namespace="http://www.w3.org/2001/04/xmlenc#")]
    public System.Xml.XmlElement EncryptedData {
        get {
            return this.EncryptedDataField;
        }
        set {
            this.EncryptedDataField = value;
        }
    }
}
}
