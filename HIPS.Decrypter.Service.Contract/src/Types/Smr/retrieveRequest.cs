/*
 * Wraps the Smr retrieve body as a WCF message contract.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.Decrypter.Service.Contract.Types.Smr
{
/// <summary>
/// Request to retrieve sealed messages.
/// </summary>
[MessageContract(IsWrapped=false)]
public class retrieveRequest {
    
    /// <summary>
    /// Because IsWrapped is false, the retrieve element forms the message body by itself, with no
    /// operation wrapper around it.
    /// </summary>
    [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://torvirix.hips.smd/smd/svc/SealedMessageRetrieval/2011", Order=0)]
    public HIPS.Decrypter.Service.Contract.Types.Smr.retrieve retrieve;
    
    public retrieveRequest() {
    }
    
    public retrieveRequest(HIPS.Decrypter.Service.Contract.Types.Smr.retrieve retrieve) {
        this.retrieve = retrieve;
    }
}
}
