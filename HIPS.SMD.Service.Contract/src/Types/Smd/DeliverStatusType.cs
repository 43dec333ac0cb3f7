using System;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Smd
{
/// <summary>
/// Status of a sealed message delivery.
/// </summary>
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/SealedMessageDelivery/2010")]
[Serializable]
public enum DeliverStatusType {
    
    Success,
    
    Warning,
}
}
