namespace HIPS.P2P.Resource.Neps.Contract.Lookup
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class ValidateHPIOResponse1 {
        
        [MessageHeaderAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials;
        
        [MessageBodyMemberAttribute(Namespace="http://healthdirect.org.au/neps/lookup/v2.1", Order=0)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIOResponse ValidateHPIOResponse;
    }
}
