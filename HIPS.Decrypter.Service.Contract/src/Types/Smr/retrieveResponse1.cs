/*
 * Wraps the Smr retrieve reply body as an unwrapped WCF message contract.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Smr
{
/// <summary>
/// Reply of a sealed message retrieval.
/// </summary>
[MessageContract(IsWrapped=false)]
public class retrieveResponse1 {
    
    /// <summary>
    /// Because IsWrapped is false, this element alone is the message body, in the sealed retrieval
    /// namespace.
    /// </summary>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011", Order=0)]
    public HIPS.Decrypter.Service.Contract.Types.Smr.retrieveResponse retrieveResponse;
    
    public retrieveResponse1() {
    }
    
    public retrieveResponse1(HIPS.Decrypter.Service.Contract.Types.Smr.retrieveResponse retrieveResponse) {
        this.retrieveResponse = retrieveResponse;
    }
}
}
