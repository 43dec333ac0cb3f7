/*
 * Puts a retrieveResponse body straight into the retrieval reply message, since the contract is
 * unwrapped.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Reply of a transport response retrieval.
/// </summary>
[MessageContract(IsWrapped=false)]
public class retrieveResponse1 {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010", Order=0)]
    public HIPS.SMD.Service.Contract.Types.Trr.retrieveResponse retrieveResponse;
    
    public retrieveResponse1() {
    }
    
    /// <summary>
    /// Stores the given body without a check or a copy, so later changes to that object show in the
    /// message.
    /// </summary>
    public retrieveResponse1(HIPS.SMD.Service.Contract.Types.Trr.retrieveResponse retrieveResponse) {
        this.retrieveResponse = retrieveResponse;
    }
}
}
