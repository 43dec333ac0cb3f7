using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Code of a removal fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
[Serializable]
public enum RemoveErrorCodeType {
    
    DOES_NOT_EXIST,
    
    /// <summary>
    /// The organisation identifier is not valid.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("1")]
    Item1,
    
    NOT_RETRIEVED,
}
}
