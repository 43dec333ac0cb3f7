using System.Linq;
using System.ServiceModel;
using HIPS.P2P.Resource.Neps.Contract;

namespace HIPS.P2P.Resource.Neps.Contract.Lookup
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LookupServicePortTypeClient : System.ServiceModel.ClientBase<HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType>, LookupServicePortType {
        
        public LookupServicePortTypeClient() {
        }
        
        public LookupServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LookupServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LookupServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LookupServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderOrganisationsResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.FindProviderOrganisations(HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderOrganisationsRequest1 request) {
            return base.Channel.FindProviderOrganisations(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderOrganisationsResponse FindProviderOrganisations(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderOrganisationsRequest FindProviderOrganisationsRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderOrganisationsRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderOrganisationsRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.FindProviderOrganisationsRequest = FindProviderOrganisationsRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderOrganisationsResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).FindProviderOrganisations(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.FindProviderOrganisationsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderOrganisationResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.GetProviderOrganisation(HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderOrganisationRequest1 request) {
            return base.Channel.GetProviderOrganisation(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderOrganisationResponse GetProviderOrganisation(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderOrganisationRequest GetProviderOrganisationRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderOrganisationRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderOrganisationRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetProviderOrganisationRequest = GetProviderOrganisationRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderOrganisationResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).GetProviderOrganisation(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.GetProviderOrganisationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderOrganisationResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.RefreshProviderOrganisation(HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderOrganisationRequest1 request) {
            return base.Channel.RefreshProviderOrganisation(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderOrganisationResponse RefreshProviderOrganisation(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderOrganisationRequest RefreshProviderOrganisationRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderOrganisationRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderOrganisationRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.RefreshProviderOrganisationRequest = RefreshProviderOrganisationRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderOrganisationResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).RefreshProviderOrganisation(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.RefreshProviderOrganisationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIOResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.ValidateHPIO(HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIORequest1 request) {
            return base.Channel.ValidateHPIO(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIOResponse ValidateHPIO(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIORequest ValidateHPIORequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIORequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIORequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.ValidateHPIORequest = ValidateHPIORequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIOResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).ValidateHPIO(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.ValidateHPIOResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderIndividualResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.FindProviderIndividual(HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderIndividualRequest1 request) {
            return base.Channel.FindProviderIndividual(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderIndividualResponse FindProviderIndividual(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderIndividualRequest FindProviderIndividualRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderIndividualRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderIndividualRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.FindProviderIndividualRequest = FindProviderIndividualRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderIndividualResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).FindProviderIndividual(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.FindProviderIndividualResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderIndividualResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.GetProviderIndividual(HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderIndividualRequest1 request) {
            return base.Channel.GetProviderIndividual(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderIndividualResponse GetProviderIndividual(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderIndividualRequest GetProviderIndividualRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderIndividualRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderIndividualRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetProviderIndividualRequest = GetProviderIndividualRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderIndividualResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).GetProviderIndividual(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.GetProviderIndividualResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderIndividualResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.RefreshProviderIndividual(HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderIndividualRequest1 request) {
            return base.Channel.RefreshProviderIndividual(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderIndividualResponse RefreshProviderIndividual(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderIndividualRequest RefreshProviderIndividualRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderIndividualRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderIndividualRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.RefreshProviderIndividualRequest = RefreshProviderIndividualRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderIndividualResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).RefreshProviderIndividual(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.RefreshProviderIndividualResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetInteractionRecordsforProviderOrganisationResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.GetInteractionRecordsforProviderOrganisation(HIPS.P2P.Resource.Neps.Contract.Lookup.GetInteractionRecordsforProviderOrganisationRequest1 request) {
            return base.Channel.GetInteractionRecordsforProviderOrganisation(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.GetInteractionRecordsforProviderOrganisationResponse GetInteractionRecordsforProviderOrganisation(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.GetInteractionRecordsforProviderOrganisationRequest GetInteractionRecordsforProviderOrganisationRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetInteractionRecordsforProviderOrganisationRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.GetInteractionRecordsforProviderOrganisationRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetInteractionRecordsforProviderOrganisationRequest = GetInteractionRecordsforProviderOrganisationRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetInteractionRecordsforProviderOrganisationResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).GetInteractionRecordsforProviderOrganisation(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.GetInteractionRecordsforProviderOrganisationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateInteractionRecordResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.ValidateInteractionRecord(HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateInteractionRecordRequest1 request) {
            return base.Channel.ValidateInteractionRecord(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateInteractionRecordResponse ValidateInteractionRecord(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateInteractionRecordRequest ValidateInteractionRecordRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateInteractionRecordRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateInteractionRecordRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.ValidateInteractionRecordRequest = ValidateInteractionRecordRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateInteractionRecordResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).ValidateInteractionRecord(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.ValidateInteractionRecordResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetCertificateResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.GetCertificate(HIPS.P2P.Resource.Neps.Contract.Lookup.GetCertificateRequest1 request) {
            return base.Channel.GetCertificate(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.GetCertificateResponse GetCertificate(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.GetCertificateRequest GetCertificateRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetCertificateRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.GetCertificateRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetCertificateRequest = GetCertificateRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetCertificateResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).GetCertificate(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.GetCertificateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateCertificateResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.ValidateCertificate(HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateCertificateRequest1 request) {
            return base.Channel.ValidateCertificate(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateCertificateResponse ValidateCertificate(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateCertificateRequest ValidateCertificateRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateCertificateRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateCertificateRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.ValidateCertificateRequest = ValidateCertificateRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateCertificateResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).ValidateCertificate(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.ValidateCertificateResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetCacheConfigurationResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.GetCacheConfiguration(HIPS.P2P.Resource.Neps.Contract.Lookup.GetCacheConfigurationRequest1 request) {
            return base.Channel.GetCacheConfiguration(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.GetCacheConfigurationResponse GetCacheConfiguration(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.GetCacheConfigurationRequest GetCacheConfigurationRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetCacheConfigurationRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.GetCacheConfigurationRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.GetCacheConfigurationRequest = GetCacheConfigurationRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.GetCacheConfigurationResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).GetCacheConfiguration(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.GetCacheConfigurationResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.SetCacheConfigurationResponse1 HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType.SetCacheConfiguration(HIPS.P2P.Resource.Neps.Contract.Lookup.SetCacheConfigurationRequest1 request) {
            return base.Channel.SetCacheConfiguration(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.Lookup.SetCacheConfigurationResponse SetCacheConfiguration(ref HIPS.P2P.Resource.Neps.Contract.Lookup.NepsCredentials nepsCredentials, HIPS.P2P.Resource.Neps.Contract.Lookup.SetCacheConfigurationRequest SetCacheConfigurationRequest) {
            HIPS.P2P.Resource.Neps.Contract.Lookup.SetCacheConfigurationRequest1 inValue = new HIPS.P2P.Resource.Neps.Contract.Lookup.SetCacheConfigurationRequest1();
            inValue.nepsCredentials = nepsCredentials;
            inValue.SetCacheConfigurationRequest = SetCacheConfigurationRequest;
            HIPS.P2P.Resource.Neps.Contract.Lookup.SetCacheConfigurationResponse1 retVal = ((HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType)(this)).SetCacheConfiguration(inValue);
            nepsCredentials = retVal.nepsCredentials;
            return retVal.SetCacheConfigurationResponse;
        }
    }
}
