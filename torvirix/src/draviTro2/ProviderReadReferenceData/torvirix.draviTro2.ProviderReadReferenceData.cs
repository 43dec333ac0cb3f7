namespace torvirix.draviTro2.ProviderReadReferenceData {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
    public partial class TimestampType {
        
        private System.DateTime createdField;
        
        private System.DateTime expiresField;

        private bool expiresFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime expires {
            get {
                return this.expiresField;
            }
            set {
                this.expiresField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiresSpecified {
            get {
                return this.expiresFieldSpecified;
            }
            set {
                this.expiresFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/hi/svc/ProviderReadReferenceData/3.2.0")]
    public partial class readReferenceDataResponse {
        
        private readReferenceDataResult readReferenceDataResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providermessages/ReadReferenceData/3.2.0" +
            "", Order=0)]
        public readReferenceDataResult readReferenceDataResult {
            get {
                return this.readReferenceDataResultField;
            }
            set {
                this.readReferenceDataResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/hi/xsd/providermessages/ReadReferenceData/3.2" +
        ".0")]
    public partial class readReferenceDataResult {
        
        private ElementReferenceValuesType[] elementReferenceValuesField;
        
        private ServiceMessagesType serviceMessagesField;
        
        [System.Xml.Serialization.XmlElementAttribute("elementReferenceValues", Order=0)]
        public ElementReferenceValuesType[] elementReferenceValues {
            get {
                return this.elementReferenceValuesField;
            }
            set {
                this.elementReferenceValuesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0", Order=1)]
        public ServiceMessagesType serviceMessages {
            get {
                return this.serviceMessagesField;
            }
            set {
                this.serviceMessagesField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class readReferenceDataRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
        public torvirix.draviTro2.ProviderReadReferenceData.ProductType product;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
        public torvirix.draviTro2.ProviderReadReferenceData.SignatureContainerType signature;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
        public torvirix.draviTro2.ProviderReadReferenceData.TimestampType timestamp;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
        public torvirix.draviTro2.ProviderReadReferenceData.QualifiedId user;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
        public torvirix.draviTro2.ProviderReadReferenceData.QualifiedId hpio;
        
        [System.ServiceModel.MessageBodyMember(Namespace="http://ns.electronichealth.net.au/hi/svc/ProviderReadReferenceData/3.2.0", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("elementNames", Namespace="http://ns.electronichealth.net.au/hi/xsd/providermessages/ReadReferenceData/" +
            "3.2.0", IsNullable=false)]
        public string[] readReferenceData;
        
        public readReferenceDataRequest() {
        }
        
        public readReferenceDataRequest(
                    torvirix.draviTro2.ProviderReadReferenceData.ProductType product, 
                    torvirix.draviTro2.ProviderReadReferenceData.SignatureContainerType signature, 
                    torvirix.draviTro2.ProviderReadReferenceData.TimestampType timestamp, 
                    torvirix.draviTro2.ProviderReadReferenceData.QualifiedId user, 
                    torvirix.draviTro2.ProviderReadReferenceData.QualifiedId hpio, 
                    string[] readReferenceData) {
            this.product = product;
            this.signature = signature;
            this.timestamp = timestamp;
            this.user = user;
            this.hpio = hpio;
            this.readReferenceData = readReferenceData;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class readReferenceDataResponse1 {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
        public torvirix.draviTro2.ProviderReadReferenceData.ProductType product;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
        public torvirix.draviTro2.ProviderReadReferenceData.SignatureContainerType signature;
        
        [System.ServiceModel.MessageBodyMember(Namespace="http://ns.electronichealth.net.au/hi/svc/ProviderReadReferenceData/3.2.0", Order=0)]
        public torvirix.draviTro2.ProviderReadReferenceData.readReferenceDataResponse readReferenceDataResponse;
        
        public readReferenceDataResponse1() {
        }
        
        public readReferenceDataResponse1(
                    torvirix.draviTro2.ProviderReadReferenceData.ProductType product, 
                    torvirix.draviTro2.ProviderReadReferenceData.SignatureContainerType signature, 
                    torvirix.draviTro2.ProviderReadReferenceData.readReferenceDataResponse readReferenceDataResponse) {
            this.product = product;
            this.signature = signature;
            this.readReferenceDataResponse = readReferenceDataResponse;
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class ProviderReadReferenceDataPortTypeClient : System.ServiceModel.ClientBase<ProviderReadReferenceDataPortType>, ProviderReadReferenceDataPortType {
        
        public ProviderReadReferenceDataPortTypeClient() {
        }
        
        public ProviderReadReferenceDataPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ProviderReadReferenceDataPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProviderReadReferenceDataPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProviderReadReferenceDataPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        torvirix.draviTro2.ProviderReadReferenceData.readReferenceDataResponse1 torvirix.draviTro2.ProviderReadReferenceData.ProviderReadReferenceDataPortType.readReferenceData(torvirix.draviTro2.ProviderReadReferenceData.readReferenceDataRequest request) {
            return base.Channel.readReferenceData(request);
        }
        
        public torvirix.draviTro2.ProviderReadReferenceData.readReferenceDataResponse readReferenceData(ref torvirix.draviTro2.ProviderReadReferenceData.ProductType product, ref torvirix.draviTro2.ProviderReadReferenceData.SignatureContainerType signature, torvirix.draviTro2.ProviderReadReferenceData.TimestampType timestamp, torvirix.draviTro2.ProviderReadReferenceData.QualifiedId user, torvirix.draviTro2.ProviderReadReferenceData.QualifiedId hpio, string[] readReferenceData1) {
            torvirix.draviTro2.ProviderReadReferenceData.readReferenceDataRequest inValue = new torvirix.draviTro2.ProviderReadReferenceData.readReferenceDataRequest();
            inValue.product = product;
            inValue.signature = signature;
            inValue.timestamp = timestamp;
            inValue.user = user;
            inValue.hpio = hpio;
            inValue.readReferenceData = readReferenceData1;
            torvirix.draviTro2.ProviderReadReferenceData.readReferenceDataResponse1 retVal = ((torvirix.draviTro2.ProviderReadReferenceData.ProviderReadReferenceDataPortType)(this)).readReferenceData(inValue);
            product = retVal.product;
            signature = retVal.signature;
            return retVal.readReferenceDataResponse;
        }
    }
}
