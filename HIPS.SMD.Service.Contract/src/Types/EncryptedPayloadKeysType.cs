/*
 * Collects the encrypted keys for XmlSerializer as an array of untyped XmlElements, one entry per
 * key element.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types
{
/// <summary>
/// The xenc:EncryptedKey elements of an encrypted payload, kept as XML.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/xsp/xsd/EncryptedPayload/2010")]
[Serializable]
public class EncryptedPayloadKeysType {
    
    private System.Xml.XmlElement[] EncryptedKeyField;
    
    /// <summary>
    /// As an array, every matching EncryptedKey child in the XML Encryption namespace is kept, in
    /// document order, so one payload can carry several keys.
    /// </summary>
    [System.Xml.Serialization.XmlAnyElementAttribute("EncryptedKey", Namespace="http://www.w3.org/2001/04/xmlenc#")]
    public System.Xml.XmlElement[] EncryptedKey {
        get {
            return this.EncryptedKeyField;
        }
        set {
            this.EncryptedKeyField = value;
        }
    }
}
}
