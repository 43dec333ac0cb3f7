namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetReferenceDataPortTypeClient : System.ServiceModel.ClientBase<HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataPortType>, HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataPortType {
        
        public GetReferenceDataPortTypeClient() {
        }
        
        public GetReferenceDataPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public GetReferenceDataPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GetReferenceDataPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public GetReferenceDataPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataResponse1 HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataPortType.GetReferenceData(HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataRequest1 request) {
            return base.Channel.GetReferenceData(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataResponse GetReferenceData(ref HIPS.P2P.Resource.Neps.Contract.ReferenceData.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataRequest GetReferenceDataRequest) {
            HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetReferenceDataRequest = GetReferenceDataRequest;
            HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.ReferenceData.GetReferenceDataPortType)(this)).GetReferenceData(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.GetReferenceDataResponse;
        }
    }
}
