namespace HIPS.P2P.Resource.Neps.Contract.Subscription {
    using System.Diagnostics;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SubscriptionServicePortTypeClient : System.ServiceModel.ClientBase<HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType>, HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType {
        
        public SubscriptionServicePortTypeClient() {
        }
        
        public SubscriptionServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SubscriptionServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SubscriptionServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SubscriptionServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Subscription.addAreaOfInterestResponse1 HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType.addAreaOfInterest(HIPS.P2P.Resource.Neps.Contract.Subscription.addAreaOfInterestRequest1 request) {
            return base.Channel.addAreaOfInterest(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Subscription.AddAreaOfInterestResponse addAreaOfInterest(ref HIPS.P2P.Resource.Neps.Contract.Subscription.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Subscription.AddAreaOfInterestRequest AddAreaOfInterestRequest) {
            HIPS.P2P.Resource.Neps.Contract.Subscription.addAreaOfInterestRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Subscription.addAreaOfInterestRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.AddAreaOfInterestRequest = AddAreaOfInterestRequest;
            HIPS.P2P.Resource.Neps.Contract.Subscription.addAreaOfInterestResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType)(this)).addAreaOfInterest(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.AddAreaOfInterestResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Subscription.updateAreaOfInterestResponse1 HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType.updateAreaOfInterest(HIPS.P2P.Resource.Neps.Contract.Subscription.updateAreaOfInterestRequest1 request) {
            return base.Channel.updateAreaOfInterest(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Subscription.UpdateAreaOfInterestResponse updateAreaOfInterest(ref HIPS.P2P.Resource.Neps.Contract.Subscription.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Subscription.UpdateAreaOfInterestRequest UpdateAreaOfInterestRequest) {
            HIPS.P2P.Resource.Neps.Contract.Subscription.updateAreaOfInterestRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Subscription.updateAreaOfInterestRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.UpdateAreaOfInterestRequest = UpdateAreaOfInterestRequest;
            HIPS.P2P.Resource.Neps.Contract.Subscription.updateAreaOfInterestResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType)(this)).updateAreaOfInterest(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.UpdateAreaOfInterestResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Subscription.deleteAreaOfInterestResponse1 HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType.deleteAreaOfInterest(HIPS.P2P.Resource.Neps.Contract.Subscription.deleteAreaOfInterestRequest1 request) {
            return base.Channel.deleteAreaOfInterest(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Subscription.DeleteAreaOfInterestResponse deleteAreaOfInterest(ref HIPS.P2P.Resource.Neps.Contract.Subscription.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Subscription.DeleteAreaOfInterestRequest DeleteAreaOfInterestRequest) {
            HIPS.P2P.Resource.Neps.Contract.Subscription.deleteAreaOfInterestRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Subscription.deleteAreaOfInterestRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.DeleteAreaOfInterestRequest = DeleteAreaOfInterestRequest;
            HIPS.P2P.Resource.Neps.Contract.Subscription.deleteAreaOfInterestResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType)(this)).deleteAreaOfInterest(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.DeleteAreaOfInterestResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionDefinitionsResponse1 HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType.listSubscriptionDefinitions(HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionDefinitionsRequest1 request) {
            return base.Channel.listSubscriptionDefinitions(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Subscription.ListSubscriptionDefinitionsResponse listSubscriptionDefinitions(ref HIPS.P2P.Resource.Neps.Contract.Subscription.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Subscription.ListSubscriptionDefinitionsRequest ListSubscriptionDefinitionsRequest) {
            HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionDefinitionsRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionDefinitionsRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.ListSubscriptionDefinitionsRequest = ListSubscriptionDefinitionsRequest;
            HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionDefinitionsResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType)(this)).listSubscriptionDefinitions(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.ListSubscriptionDefinitionsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionMembersResponse1 HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType.listSubscriptionMembers(HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionMembersRequest1 request) {
            return base.Channel.listSubscriptionMembers(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Subscription.ListSubscriptionMembersResponse listSubscriptionMembers(ref HIPS.P2P.Resource.Neps.Contract.Subscription.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Subscription.ListSubscriptionMembersRequest ListSubscriptionMembersRequest) {
            HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionMembersRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionMembersRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.ListSubscriptionMembersRequest = ListSubscriptionMembersRequest;
            HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionMembersResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType)(this)).listSubscriptionMembers(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.ListSubscriptionMembersResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Subscription.getSubscriptionChangesResponse1 HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType.getSubscriptionChanges(HIPS.P2P.Resource.Neps.Contract.Subscription.getSubscriptionChangesRequest1 request) {
            return base.Channel.getSubscriptionChanges(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Subscription.GetSubscriptionChangesResponse getSubscriptionChanges(ref HIPS.P2P.Resource.Neps.Contract.Subscription.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Subscription.GetSubscriptionChangesRequest GetSubscriptionChangesRequest) {
            HIPS.P2P.Resource.Neps.Contract.Subscription.getSubscriptionChangesRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Subscription.getSubscriptionChangesRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetSubscriptionChangesRequest = GetSubscriptionChangesRequest;
            HIPS.P2P.Resource.Neps.Contract.Subscription.getSubscriptionChangesResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType)(this)).getSubscriptionChanges(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.GetSubscriptionChangesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Subscription.getDetailsForIdentifiersResponse1 HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType.getDetailsForIdentifiers(HIPS.P2P.Resource.Neps.Contract.Subscription.getDetailsForIdentifiersRequest1 request) {
            return base.Channel.getDetailsForIdentifiers(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Subscription.GetDetailsForIdentifiersResponse getDetailsForIdentifiers(ref HIPS.P2P.Resource.Neps.Contract.Subscription.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Subscription.GetDetailsForIdentifiersRequest GetDetailsForIdentifiersRequest) {
            HIPS.P2P.Resource.Neps.Contract.Subscription.getDetailsForIdentifiersRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Subscription.getDetailsForIdentifiersRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetDetailsForIdentifiersRequest = GetDetailsForIdentifiersRequest;
            HIPS.P2P.Resource.Neps.Contract.Subscription.getDetailsForIdentifiersResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType)(this)).getDetailsForIdentifiers(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.GetDetailsForIdentifiersResponse;
        }
    }
}
