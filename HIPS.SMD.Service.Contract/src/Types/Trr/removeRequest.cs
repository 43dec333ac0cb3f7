/*
 * Puts a remove body directly into a removal request message; the contract is unwrapped, so remove
 * is the body's top-level element.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Request to remove retrieved transport responses.
/// </summary>
[MessageContract(IsWrapped=false)]
public class removeRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010", Order=0)]
    public HIPS.SMD.Service.Contract.Types.Trr.remove remove;
    
    public removeRequest() {
    }
    
    /// <summary>
    /// Stores the given body without a check or a copy.
    /// </summary>
    public removeRequest(HIPS.SMD.Service.Contract.Types.Trr.remove remove) {
        this.remove = remove;
    }
}
}
