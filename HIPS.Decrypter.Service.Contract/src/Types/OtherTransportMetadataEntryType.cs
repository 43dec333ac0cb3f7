/*
 * Holds one extra transport metadata entry for XML serialisation: a URI that names the kind of
 * entry, and a value of any type.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// A further transport metadata entry: its type URI and its value.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/SealedMessage/2010")]
[Serializable]
public class OtherTransportMetadataEntryType {
    
    private string metadataTypeField;
    
    private object metadataValueField;
    
    [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=0)]
    public string metadataType {
        get {
            return this.metadataTypeField;
        }
        set {
            this.metadataTypeField = value;
        }
    }
    
    /// <summary>
    /// Typed as object, so the serializer determines the runtime type and callers must test it
    /// before use.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public object metadataValue {
        get {
            return this.metadataValueField;
        }
        set {
            this.metadataValueField = value;
        }
    }
}
}
