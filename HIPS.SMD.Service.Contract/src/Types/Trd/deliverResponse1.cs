/*
 * Puts a deliverResponse body directly into the reply message; the contract is unwrapped, so no
 * extra wrapper element surrounds it.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trd
{
/// <summary>
/// Reply of a transport response delivery.
/// </summary>
[MessageContract(IsWrapped=false)]
public class deliverResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="deliverResponse", Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseDelivery/2010", Order=0)]
    public HIPS.SMD.Service.Contract.Types.Trd.deliverResponse deliverResponse;
    
    public deliverResponse1() {
    }
    
    /// <summary>
    /// Stores the given body as it is; a null body is not checked here.
    /// </summary>
    public deliverResponse1(HIPS.SMD.Service.Contract.Types.Trd.deliverResponse deliverResponse) {
        this.deliverResponse = deliverResponse;
    }
}
}
