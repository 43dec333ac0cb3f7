/*
 * Returns the results of a removal, one for each id; unlike the unwrapped contracts here, this one
 * is wrapped, so the result elements sit inside a removeResponse element in the retrieval
 * namespace.
 */
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace HIPS.SMD.Service.Contract.Types.Trr
{
/// <summary>
/// Reply of a removal: one result for each removed transport response.
/// </summary>
[MessageContract(WrapperName="removeResponse", WrapperNamespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010", IsWrapped=true)]
public class removeResponse {
    
    /// <summary>
    /// The field cannot be named removeResponse, because that is the name of its class, so Name
    /// sets the wire name to result, and XmlElement writes each item as its own result element.
    /// </summary>
    [System.ServiceModel.MessageBodyMemberAttribute(Name="result", Namespace="http://ns.electronichealth.net.au/smd/svc/TransportResponseRetrieval/2010", Order=0)]
    [System.Xml.Serialization.XmlElementAttribute("result")]
    public HIPS.SMD.Service.Contract.Types.Trr.RemoveResultType[] removeResponse1;
    
    public removeResponse() {
    }
    
    public removeResponse(HIPS.SMD.Service.Contract.Types.Trr.RemoveResultType[] removeResponse1) {
        this.removeResponse1 = removeResponse1;
    }
}
}
