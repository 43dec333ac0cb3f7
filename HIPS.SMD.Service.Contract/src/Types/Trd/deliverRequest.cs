/*
 * Carries the transport responses of one delivery call as the message body; because the contract
 * is unwrapped, the deliver array is the body's direct child, and each of its items is written as
 * a transportResponse element.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trd
{
/// <summary>
/// Request of a transport response delivery: the responses to deliver.
/// </summary>
[MessageContract(IsWrapped=false)]
public class deliverRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseDelivery/2010", Order=0)]
    [System.Xml.Serialization.XmlArrayItemAttribute("transportResponse", Namespace="http://ns.electronichealth.net.au/smd/xsd/TransportResponse/2010", IsNullable=false)]
    public HIPS.SMD.Service.Contract.Types.Trd.TransportResponseType[] deliver;
    
    public deliverRequest() {
    }
    
    /// <summary>
    /// Keeps the given array itself rather than a copy, and takes null without a check.
    /// </summary>
    public deliverRequest(HIPS.SMD.Service.Contract.Types.Trd.TransportResponseType[] deliver) {
        this.deliver = deliver;
    }
}
}
