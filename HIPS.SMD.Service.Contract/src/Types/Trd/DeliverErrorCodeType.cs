using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trd
{
/// <summary>
/// Code of a transport response delivery fault.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseDelivery/2010")]
[Serializable]
public enum DeliverErrorCodeType {
    
    MetadataFailure,
}
}
