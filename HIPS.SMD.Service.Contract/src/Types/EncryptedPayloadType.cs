/*
 * Pairs the keys element with the encrypted data element; the Order values make XmlSerializer
 * write the keys first, then the data.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types
{
/// <summary>
/// The encrypted payload of a sealed message: the encrypted session keys and the encrypted data.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/xsp/xsd/EncryptedPayload/2010")]
[Serializable]
public class EncryptedPayloadType {
    
    private EncryptedPayloadKeysType keysField;
    
    private EncryptedPayloadDataType encryptedPayloadDataField;
    
    /// <summary>
    /// Once any member sets Order, XmlSerializer needs Order on every element member of the class,
    /// so a new element here must get one too.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public EncryptedPayloadKeysType keys {
        get {
            return this.keysField;
        }
        set {
            this.keysField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public EncryptedPayloadDataType encryptedPayloadData {
        get {
            return this.encryptedPayloadDataField;
        }
        set {
            this.encryptedPayloadDataField = value;
        }
    }
}
}
