namespace HIPS.P2P.Resource.Neps.Contract.ChannelPreference
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class listDocumentChannelPreferencesResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0", Order=0)]
        public HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocChannelPreferencesResponse listDocChannelPreferencesResponse;
    }
}
