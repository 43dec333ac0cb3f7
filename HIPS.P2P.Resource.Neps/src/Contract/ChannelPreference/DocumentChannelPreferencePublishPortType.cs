namespace HIPS.P2P.Resource.Neps.Contract.ChannelPreference {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public enum ItemChoiceType {
        
        /// <remarks/>
        extensionAddressId,
        
        /// <remarks/>
        extensionValue,
        
        /// <remarks/>
        interactionTypeId,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class updateDocChannelPreferenceRequest {
        
        private documentChannelPreference documentChannelPreferenceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public documentChannelPreference documentChannelPreference {
            get {
                return this.documentChannelPreferenceField;
            }
            set {
                this.documentChannelPreferenceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ListDocumentChannelPreferencesErrorCodeType", Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public enum ListDocumentChannelPreferencesErrorCodeType {
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        qualifiedIdentifierNotProvided,
        
        /// <remarks/>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        invalidQualifiedIdentifier,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public class updateDocChannelPreferenceResponse {
        
        private ResultCodeType resultField;
        
        private bool resultFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ResultCodeType result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resultSpecified {
            get {
                return this.resultFieldSpecified;
            }
            set {
                this.resultFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
    public enum ResultCodeType {
        
        /// <remarks/>
        ok,
        
        /// <remarks/>
        notUpdated,
        
        /// <remarks/>
        duplicate,
        
        /// <remarks/>
        notFound,
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class updateDocumentChannelPreferenceRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
        public string qualifiedIdentifier;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0", Order=0)]
        public HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocChannelPreferenceRequest updateDocChannelPreferenceRequest;
        
        public updateDocumentChannelPreferenceRequest() {
        }
        
        public updateDocumentChannelPreferenceRequest(string qualifiedIdentifier, HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocChannelPreferenceRequest updateDocChannelPreferenceRequest) {
            this.qualifiedIdentifier = qualifiedIdentifier;
            this.updateDocChannelPreferenceRequest = updateDocChannelPreferenceRequest;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class updateDocumentChannelPreferenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0", Order=0)]
        public HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocChannelPreferenceResponse updateDocChannelPreferenceResponse;
        
        public updateDocumentChannelPreferenceResponse() {
        }
        
        public updateDocumentChannelPreferenceResponse(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocChannelPreferenceResponse updateDocChannelPreferenceResponse) {
            this.updateDocChannelPreferenceResponse = updateDocChannelPreferenceResponse;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class createDocumentChannelPreferenceResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0", Order=0)]
        public HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocChannelPreferenceResponse createDocChannelPreferenceResponse;
        
        public createDocumentChannelPreferenceResponse() {
        }
        
        public createDocumentChannelPreferenceResponse(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocChannelPreferenceResponse createDocChannelPreferenceResponse) {
            this.createDocChannelPreferenceResponse = createDocChannelPreferenceResponse;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://healthdirect.org.au/documentchannelpreference/publish/v1.0", ConfigurationName="HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishP" +
        "ortType")]
    public interface DocumentChannelPreferencePublishPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelPre" +
            "ferencePublishPortType/listDocChannelPreferencesRequest", ReplyAction="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelP" +
            "referencePublishPortType/listDocChannelPreferencesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.ListDocumentChannelPreferencesErrorType), Action="http://healthdirect.org.au/documentchannelpreference/lookup/v1.0/DocumentChannelPref" +
            "erencePublishPortType/listDocumentChannelPreferences/Fault/listDocumentChannelPr" +
            "eferencesError", Name="listDocumentChannelPreferencesError", Namespace="http://healthdirect.org.au/documentchannelpreference/v1.0")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.StandardErrorType), Action="http://healthdirect.org.au/documentchannelpreference/lookup/v1.0/DocumentChannelPref" +
            "erencePublishPortType/listDocumentChannelPreferences/Fault/standardError", Name="standardError", Namespace="http://healthdirect.org.au/documentchannel/standarderror/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocumentChannelPreferencesResponse listDocumentChannelPreferences(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocumentChannelPreferencesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelPre" +
            "ferencePublishPortType/deleteDocChannelPreferenceRequest", ReplyAction="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelP" +
            "referencePublishPortType/deleteDocChannelPreferenceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.StandardErrorType), Action="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/ç/deleteD" +
            "ocumentChannelPreference/Fault/standardError", Name="standardError", Namespace="http://healthdirect.org.au/documentchannel/standarderror/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        HIPS.P2P.Resource.Neps.Contract.ChannelPreference.deleteDocumentChannelPreferenceResponse deleteDocumentChannelPreference(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.deleteDocumentChannelPreferenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelPre" +
            "ferencePublishPortType/createDocumentChannelPreferenceRequest", ReplyAction="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelP" +
            "referencePublishPortType/createDocumentChannelPreferenceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.StandardErrorType), Action="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelPre" +
            "ferencePublishPortType/createDocumentChannelPreference/Fault/standardError", Name="standardError", Namespace="http://healthdirect.org.au/documentchannel/standarderror/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocumentChannelPreferenceResponse createDocumentChannelPreference(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocumentChannelPreferenceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelPre" +
            "ferencePublishPortType/updateDocumentChannelPreferenceRequest", ReplyAction="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelP" +
            "referencePublishPortType/updateDocumentChannelPreferenceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.StandardErrorType), Action="http://healthdirect.org.au/documentchannelpreference/publish/v1.0/DocumentChannelPre" +
            "ferencePublishPortType/updateDocumentChannelPreference/Fault/standardError", Name="standardError", Namespace="http://healthdirect.org.au/documentchannel/standarderror/v1.0")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocumentChannelPreferenceResponse updateDocumentChannelPreference(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocumentChannelPreferenceRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DocumentChannelPreferencePublishPortTypeClient : System.ServiceModel.ClientBase<HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType>, HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType {
        
        public DocumentChannelPreferencePublishPortTypeClient() {
        }
        
        public DocumentChannelPreferencePublishPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DocumentChannelPreferencePublishPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentChannelPreferencePublishPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentChannelPreferencePublishPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocumentChannelPreferencesResponse HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType.listDocumentChannelPreferences(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocumentChannelPreferencesRequest request) {
            return base.Channel.listDocumentChannelPreferences(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocChannelPreferencesResponse listDocumentChannelPreferences(string qualifiedIdentifier, HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocChannelPreferencesRequest listDocChannelPreferencesRequest) {
            HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocumentChannelPreferencesRequest inValue = new HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocumentChannelPreferencesRequest();
            inValue.qualifiedIdentifier = qualifiedIdentifier;
            inValue.listDocChannelPreferencesRequest = listDocChannelPreferencesRequest;
            HIPS.P2P.Resource.Neps.Contract.ChannelPreference.listDocumentChannelPreferencesResponse retVal = ((HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType)(this)).listDocumentChannelPreferences(inValue);
            return retVal.listDocChannelPreferencesResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.ChannelPreference.deleteDocumentChannelPreferenceResponse HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType.deleteDocumentChannelPreference(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.deleteDocumentChannelPreferenceRequest request) {
            return base.Channel.deleteDocumentChannelPreference(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.ChannelPreference.deleteDocChannelPreferenceResponse deleteDocumentChannelPreference(string qualifiedIdentifier, HIPS.P2P.Resource.Neps.Contract.ChannelPreference.deleteDocChannelPreferenceRequest deleteDocChannelPreferenceRequest) {
            HIPS.P2P.Resource.Neps.Contract.ChannelPreference.deleteDocumentChannelPreferenceRequest inValue = new HIPS.P2P.Resource.Neps.Contract.ChannelPreference.deleteDocumentChannelPreferenceRequest();
            inValue.qualifiedIdentifier = qualifiedIdentifier;
            inValue.deleteDocChannelPreferenceRequest = deleteDocChannelPreferenceRequest;
            HIPS.P2P.Resource.Neps.Contract.ChannelPreference.deleteDocumentChannelPreferenceResponse retVal = ((HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType)(this)).deleteDocumentChannelPreference(inValue);
            return retVal.deleteDocChannelPreferenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocumentChannelPreferenceResponse HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType.createDocumentChannelPreference(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocumentChannelPreferenceRequest request) {
            return base.Channel.createDocumentChannelPreference(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocChannelPreferenceResponse createDocumentChannelPreference(string qualifiedIdentifier, HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocChannelPreferenceRequest createDocChannelPreferenceRequest) {
            HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocumentChannelPreferenceRequest inValue = new HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocumentChannelPreferenceRequest();
            inValue.qualifiedIdentifier = qualifiedIdentifier;
            inValue.createDocChannelPreferenceRequest = createDocChannelPreferenceRequest;
            HIPS.P2P.Resource.Neps.Contract.ChannelPreference.createDocumentChannelPreferenceResponse retVal = ((HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType)(this)).createDocumentChannelPreference(inValue);
            return retVal.createDocChannelPreferenceResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocumentChannelPreferenceResponse HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType.updateDocumentChannelPreference(HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocumentChannelPreferenceRequest request) {
            return base.Channel.updateDocumentChannelPreference(request);
        }
        
        public HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocChannelPreferenceResponse updateDocumentChannelPreference(string qualifiedIdentifier, HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocChannelPreferenceRequest updateDocChannelPreferenceRequest) {
            HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocumentChannelPreferenceRequest inValue = new HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocumentChannelPreferenceRequest();
            inValue.qualifiedIdentifier = qualifiedIdentifier;
            inValue.updateDocChannelPreferenceRequest = updateDocChannelPreferenceRequest;
            HIPS.P2P.Resource.Neps.Contract.ChannelPreference.updateDocumentChannelPreferenceResponse retVal = ((HIPS.P2P.Resource.Neps.Contract.ChannelPreference.DocumentChannelPreferencePublishPortType)(this)).updateDocumentChannelPreference(inValue);
            return retVal.updateDocChannelPreferenceResponse;
        }
    }
}
