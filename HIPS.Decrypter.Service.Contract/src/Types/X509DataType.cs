/*
 * Maps the X509Data element of an xmldsig key info so that IdentifySigningCertificate can read the
 * certificates inside it.
 */
using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// The X509Data of a key info; only the certificates are read.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#")]
[Serializable]
public class X509DataType {
    
    private object[] ItemsField;
    
    private ItemsChoiceType[] ItemsElementNameField;
    
    /// <summary>
    /// Only X509Certificate children are mapped, each read as base64-decoded bytes, and the choice
    /// identifier records the name of each item.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("X509Certificate", typeof(byte[]), DataType="base64Binary")]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public object[] Items {
        get {
            return this.ItemsField;
        }
        set {
            this.ItemsField = value;
        }
    }
    
    /// <summary>
    /// Runs parallel to Items: entry j names item j, so the two arrays must have the same length.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType[] ItemsElementName {
        get {
            return this.ItemsElementNameField;
        }
        set {
            this.ItemsElementNameField = value;
        }
    }
}
}
