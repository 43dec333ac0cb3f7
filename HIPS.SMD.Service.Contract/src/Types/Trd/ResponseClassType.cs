using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trd
{
/// <summary>
/// Class of a delivery response; the values are the status URIs of a transport response.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/xsd/TransportResponse/2010")]
[Serializable]
public enum ResponseClassType {
    
    /// <summary>
    /// The message was delivered.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("http://ns.electronichealth.net.au/smd/codes/Success")]
    Success,
    
    /// <summary>
    /// An intermediate response carrying information.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("http://ns.electronichealth.net.au/smd/codes/Information")]
    Information,
    
    /// <summary>
    /// The message was delivered with a warning.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("http://ns.electronichealth.net.au/smd/codes/Warning")]
    Warning,
    
    /// <summary>
    /// The message could not be delivered.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("http://ns.electronichealth.net.au/smd/codes/Error")]
    Error,
}
}
