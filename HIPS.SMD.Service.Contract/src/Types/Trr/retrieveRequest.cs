/*
 * Puts a retrieve body directly into a retrieval request message with no wrapper, since the
 * contract is unwrapped.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Request to retrieve transport responses.
/// </summary>
[MessageContract(IsWrapped=false)]
public class retrieveRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010", Order=0)]
    public HIPS.SMD.Service.Contract.Types.Trr.retrieve retrieve;
    
    public retrieveRequest() {
    }
    
    /// <summary>
    /// Stores the given body as it is, null included.
    /// </summary>
    public retrieveRequest(HIPS.SMD.Service.Contract.Types.Trr.retrieve retrieve) {
        this.retrieve = retrieve;
    }
}
}
