namespace HIPS.P2P.Resource.Neps.Contract.Subscription
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class getDetailsForIdentifiersResponse1 {
        
        [MessageHeaderAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        public HIPS.P2P.Resource.Neps.Contract.Subscription.NepsCredentials nepsCredentials;
        
        [MessageBodyMemberAttribute(Namespace="http://healthdirect.org.au/neps/subscription/v1.0", Order=0)]
        public HIPS.P2P.Resource.Neps.Contract.Subscription.GetDetailsForIdentifiersResponse GetDetailsForIdentifiersResponse;
    }
}
