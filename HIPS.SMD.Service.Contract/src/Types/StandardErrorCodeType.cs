using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types
{
/// <summary>
/// Code of a standard fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/wsp/xsd/StandardError/2010")]
[Serializable]
public enum StandardErrorCodeType {
    
    /// <summary>
    /// The request could not be completed: a call onwards failed or an unexpected error occurred.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("1")]
    Item1,
    
    /// <summary>
    /// The caller is not authorised to use the service.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("6")]
    Item6,
    
    /// <summary>
    /// A parameter of the request is missing or invalid.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("7")]
    Item7,
    
    /// <summary>
    /// The certificate of the message does not match its receiver.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("11")]
    Item11,
    
    /// <summary>
    /// The reply of a forwarded call carried no WS-Addressing message ID.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("15")]
    Item15,
    
    /// <summary>
    /// The service configuration is missing or invalid.
    /// </summary>
    ConfigurationFault,
    
    /// <summary>
    /// The message was already received once.
    /// </summary>
    REPEATED_COMMUNICATION,
}
}
