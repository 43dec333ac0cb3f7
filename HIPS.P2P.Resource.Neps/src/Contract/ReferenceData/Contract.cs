namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/reference-data/v2.0")]
    public enum ReferenceDataTypeEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Contact Purpose")]
        ContactPurpose,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Contact Type")]
        ContactType,
        
        /// <remarks/>
        Gender,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Identifier Type")]
        IdentifierType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Known As")]
        KnownAs,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Organisation Legal Structure")]
        OrganisationLegalStructure,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Organisation Relationship")]
        OrganisationRelationship,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Organisation Status")]
        OrganisationStatus,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Person Status")]
        PersonStatus,
        
        /// <remarks/>
        Role,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Service Status")]
        ServiceStatus,
        
        /// <remarks/>
        State,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Street Suffix")]
        StreetSuffix,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Street Type")]
        StreetType,
        
        /// <remarks/>
        Suburb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Provider Individual Specialisation")]
        ProviderIndividualSpecialisation,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Provider Individual Specialty")]
        ProviderIndividualSpecialty,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Provider Individual Type")]
        ProviderIndividualType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Provider Organisation Service Unit")]
        ProviderOrganisationServiceUnit,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Provider Organisation Services Type")]
        ProviderOrganisationServicesType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Provider Organisation Type")]
        ProviderOrganisationType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Level Type")]
        LevelType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Flat Type")]
        FlatType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Document Type")]
        DocumentType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Channel Type")]
        ChannelType,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Channel Carrier")]
        ChannelCarrier,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Document Format")]
        DocumentFormat,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Ehealth Identifier Type")]
        EhealthIdentifierType,
    }
    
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
}


namespace HIPS.P2P.Resource.Neps.Contract.Subscription {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://healthdirect.org.au/neps/subscription/v1.0", ConfigurationName="HIPS.P2P.Resource.Neps.Contract.Subscription.SubscriptionServicePortType")]
    public interface SubscriptionServicePortType {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/AddAreaO" +
            "fInterestRequest", ReplyAction="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/AddAreaOfInterestResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/addAre" +
            "aOfInterest/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        HIPS.P2P.Resource.Neps.Contract.Subscription.addAreaOfInterestResponse1 addAreaOfInterest(HIPS.P2P.Resource.Neps.Contract.Subscription.addAreaOfInterestRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/UpdateAre" +
            "aOfInterestRequest", ReplyAction="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/UpdateAreaOfInterestRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/updateAr" +
            "eaOfInterest/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        HIPS.P2P.Resource.Neps.Contract.Subscription.updateAreaOfInterestResponse1 updateAreaOfInterest(HIPS.P2P.Resource.Neps.Contract.Subscription.updateAreaOfInterestRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/DeleteA" +
            "reaOfInterestRequest", ReplyAction="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/DeleteAreaOfInterestRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/deleteAr" +
            "eaOfInterest/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        HIPS.P2P.Resource.Neps.Contract.Subscription.deleteAreaOfInterestResponse1 deleteAreaOfInterest(HIPS.P2P.Resource.Neps.Contract.Subscription.deleteAreaOfInterestRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/ListSub" +
            "scriptionDefinitionsRequest", ReplyAction="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/ListSubscriptio" +
            "nDefinitionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/listSub" +
            "scriptionDefinitions/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionDefinitionsResponse1 listSubscriptionDefinitions(HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionDefinitionsRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/ListSub" +
            "scriptionMembersRequest", ReplyAction="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/ListSubscriptionM" +
            "embersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/listSub" +
            "scriptionMembers/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionMembersResponse1 listSubscriptionMembers(HIPS.P2P.Resource.Neps.Contract.Subscription.listSubscriptionMembersRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/GetSub" +
            "scriptionChangesRequest", ReplyAction="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/GetSubscriptionCh" +
            "angesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/getSub" +
            "scriptionChanges/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        HIPS.P2P.Resource.Neps.Contract.Subscription.getSubscriptionChangesResponse1 getSubscriptionChanges(HIPS.P2P.Resource.Neps.Contract.Subscription.getSubscriptionChangesRequest1 request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/GetDet" +
            "ailsForIdentifiersRequest", ReplyAction="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/GetDetailsForId" +
            "entifiersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.serviceMessages), Action="http://healthdirect.org.au/neps/subscription/v1.0/SubscriptionServicePortType/getDet" +
            "ailsForIdentifiers/Fault/serviceMessages", Name="serviceMessages", Namespace="http://healthdirect.org.au/neps/common/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Address))]
        HIPS.P2P.Resource.Neps.Contract.Subscription.getDetailsForIdentifiersResponse1 getDetailsForIdentifiers(HIPS.P2P.Resource.Neps.Contract.Subscription.getDetailsForIdentifiersRequest1 request);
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0")]
    public enum PartyType {
        
        /// <remarks/>
        INDIVIDUAL,
        
        /// <remarks/>
        ORGANISATION,
    }
    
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
}
