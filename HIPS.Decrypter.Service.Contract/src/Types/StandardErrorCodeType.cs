using System;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types
{
/// <summary>
/// Code of a standard fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/wsp/xsd/StandardError/2010")]
[Serializable]
public enum StandardErrorCodeType {
    
    /// <summary>
    /// The request could not be completed: the sealed message retrieval failed or a certificate could not be found.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("1")]
    Item1,
    
    /// <summary>
    /// The signing certificate names no organisation.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("4")]
    Item4,
    
    /// <summary>
    /// The signing certificate belongs to another organisation than the sender.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("5")]
    Item5,
    
    /// <summary>
    /// The message or a parameter is not as expected.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("7")]
    Item7,
    
    /// <summary>
    /// The message could not be decrypted with a configured certificate.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("11")]
    Item11,
    
    /// <summary>
    /// The signing certificate is missing or not valid.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("13")]
    Item13,
}
}
