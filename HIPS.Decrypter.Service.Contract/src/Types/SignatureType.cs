using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// An XML signature; only its key info is read.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
[Serializable]
public class SignatureType {
    
    private KeyInfoType KeyInfoField;
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public KeyInfoType KeyInfo {
        get {
            return this.KeyInfoField;
        }
        set {
            this.KeyInfoField = value;
        }
    }
}
}
