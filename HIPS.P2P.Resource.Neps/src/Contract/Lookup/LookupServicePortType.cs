namespace HIPS.P2P.Resource.Neps.Contract.Lookup {
    using System.Xml.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public enum StatusTypeEnum {
        
        /// <remarks/>
        ACTIVE,
        
        /// <remarks/>
        INACTIVE,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public enum IndividualStatusTypeEnum {
        
        /// <remarks/>
        ACTIVE,
        
        /// <remarks/>
        DEACTIVATED,
        
        /// <remarks/>
        RETIRED,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public enum ItemChoiceType {
        
        /// <remarks/>
        faxNumber,
        
        /// <remarks/>
        interactionType,
        
        /// <remarks/>
        postalAddress,
        
        /// <remarks/>
        proprietary,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://healthdirect.org.au/neps/lookup/v2.1", ConfigurationName="HIPS.P2P.Resource.Neps.Contract.Lookup.LookupServicePortType")]
    public interface LookupServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/FindProviderOrg" +
            "anisationsRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/FindProviderOrgan" +
            "isationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/FindProviderOrgani" +
            "sations/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderOrganisationsResponse1 FindProviderOrganisations(HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderOrganisationsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetProviderOrgani" +
            "sationRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetProviderOrganisat" +
            "ionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetProviderOrganis" +
            "ation/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderOrganisationResponse1 GetProviderOrganisation(HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderOrganisationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/RefreshProviderO" +
            "rganisationRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/RefreshProvider" +
            "OrganisationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/RefreshProvide" +
            "rOrganisation/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderOrganisationResponse1 RefreshProviderOrganisation(HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderOrganisationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/ValidateHPIORequ" +
            "est", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/ValidateHPIOResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/ValidateHPIO/Fa" +
            "ult/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIOResponse1 ValidateHPIO(HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateHPIORequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/FindProviderInd" +
            "ividualRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/FindProviderIndiv" +
            "idualResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/FindProviderIndivi" +
            "dual/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderIndividualResponse1 FindProviderIndividual(HIPS.P2P.Resource.Neps.Contract.Lookup.FindProviderIndividualRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetProviderInd" +
            "ividualRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetProviderIndiv" +
            "idualResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetProviderIndivi" +
            "dual/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderIndividualResponse1 GetProviderIndividual(HIPS.P2P.Resource.Neps.Contract.Lookup.GetProviderIndividualRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/RefreshProvider" +
            "IndividualRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/RefreshProviderI" +
            "ndividualResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/RefreshProviderIn" +
            "dividual/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderIndividualResponse1 RefreshProviderIndividual(HIPS.P2P.Resource.Neps.Contract.Lookup.RefreshProviderIndividualRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetInteractionR" +
            "ecordsforProviderOrganisationRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetInteractionRe" +
            "cordsforProviderOrganisationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetInteractio" +
            "nRecordsforProviderOrganisation/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetInteractionRecordsforProviderOrganisationResponse1 GetInteractionRecordsforProviderOrganisation(HIPS.P2P.Resource.Neps.Contract.Lookup.GetInteractionRecordsforProviderOrganisationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/ValidateInterac" +
            "tionRecordRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/ValidateIntera" +
            "ctionRecordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/ValidateInteract" +
            "ionRecord/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateInteractionRecordResponse1 ValidateInteractionRecord(HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateInteractionRecordRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetCertificate" +
            "Request", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetCertificateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetCertifica" +
            "te/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetCertificateResponse1 GetCertificate(HIPS.P2P.Resource.Neps.Contract.Lookup.GetCertificateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/ValidateCertifi" +
            "cateRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/ValidateCertificateRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/ValidateCertific" +
            "ate/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateCertificateResponse1 ValidateCertificate(HIPS.P2P.Resource.Neps.Contract.Lookup.ValidateCertificateRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetCacheConfig" +
            "urationRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetCacheConfiguratio" +
            "nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/GetCacheConfigura" +
            "tion/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.GetCacheConfigurationResponse1 GetCacheConfiguration(HIPS.P2P.Resource.Neps.Contract.Lookup.GetCacheConfigurationRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/SetCacheConfig" +
            "urationRequest", ReplyAction="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/SetCacheConfiguratio" +
            "nResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/lookup/v2.1/LookupServicePortType/SetCacheConfigura" +
            "tion/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        HIPS.P2P.Resource.Neps.Contract.Lookup.SetCacheConfigurationResponse1 SetCacheConfiguration(HIPS.P2P.Resource.Neps.Contract.Lookup.SetCacheConfigurationRequest1 request);
    }
}
