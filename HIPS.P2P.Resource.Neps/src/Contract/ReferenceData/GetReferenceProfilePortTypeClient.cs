namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetReferenceProfilePortTypeClient : System.ServiceModel.ClientBase<HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfilePortType>, HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfilePortType {
        
        public GetReferenceProfilePortTypeClient() {
        }
        
        public GetReferenceProfilePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GetReferenceProfilePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GetReferenceProfilePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GetReferenceProfilePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileResponse1 HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfilePortType.GetReferenceProfile(HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest1 request) {
            return base.Channel.GetReferenceProfile(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileResponse GetReferenceProfile(ref HIPS.P2P.Resource.Neps.Contract.ReferenceData.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest GetReferenceProfileRequest) {
            HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetReferenceProfileRequest = GetReferenceProfileRequest;
            HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfilePortType)(this)).GetReferenceProfile(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.GetReferenceProfileResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileResponse1> HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfilePortType.GetReferenceProfileAsync(HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest1 request) {
            return base.Channel.GetReferenceProfileAsync(request);
        }
        
        public System.Threading.Tasks.Task<HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileResponse1> GetReferenceProfileAsync(HIPS.P2P.Resource.Neps.Contract.ReferenceData.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest GetReferenceProfileRequest) {
            HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfileRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetReferenceProfileRequest = GetReferenceProfileRequest;
            return ((HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceProfilePortType)(this)).GetReferenceProfileAsync(inValue);
        }
    }
}
