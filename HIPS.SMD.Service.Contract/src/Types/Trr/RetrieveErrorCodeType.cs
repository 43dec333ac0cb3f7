using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Code of a transport response retrieval fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010")]
[Serializable]
public enum RetrieveErrorCodeType {
    
    /// <summary>
    /// The organisation identifier is not valid.
    /// </summary>
    [System.Xml.Serialization.XmlEnumAttribute("0")]
    Item0,
}
}
