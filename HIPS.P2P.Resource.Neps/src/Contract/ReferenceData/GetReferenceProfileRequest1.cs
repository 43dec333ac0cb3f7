namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class GetReferenceProfileRequest1 {
        
        [MessageHeaderAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        public HIPS.P2P.Resource.Neps.Contract.ReferenceData.NepsCredentials nepsCredentials;
        
        [MessageBodyMemberAttribute(Namespace="http://healthdirect.org.au/neps/reference-data/v2.0", Order=0)]
        public HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest GetReferenceProfileRequest;
    }
}
