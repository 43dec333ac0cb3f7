using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// The key info of a signature; only its X509Data is read.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
[Serializable]
public class KeyInfoType {
    
    private object[] ItemsField;
    
    [System.Xml.Serialization.XmlElementAttribute("X509Data", typeof(X509DataType))]
    public object[] Items {
        get {
            return this.ItemsField;
        }
        set {
            this.ItemsField = value;
        }
    }
}
}
