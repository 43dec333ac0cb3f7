/*
 * Wraps the Umr retrieve body as a WCF message contract.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Umr
{
/// <summary>
/// Request to retrieve unsealed messages.
/// </summary>
[MessageContract(IsWrapped=false)]
public class retrieveRequest {
    
    /// <summary>
    /// Because IsWrapped is false, retrieve is the message body by itself, in the unsealed
    /// retrieval namespace.
    /// </summary>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://torvirix.hips.smd/smd/svc/UnsealedMessageRetrieval/2011", Order=0)]
    public HIPS.Decrypter.Service.Contract.Types.Umr.retrieve retrieve;
    
    public retrieveRequest() {
    }
    
    public retrieveRequest(HIPS.Decrypter.Service.Contract.Types.Umr.retrieve retrieve) {
        this.retrieve = retrieve;
    }
}
}
