using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// Names the element each item of an X509Data came from.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
[Serializable]
public enum ItemsChoiceType {
    
    /// <summary>
    /// An X509Certificate element.
    /// </summary>
    X509Certificate,
}
}
