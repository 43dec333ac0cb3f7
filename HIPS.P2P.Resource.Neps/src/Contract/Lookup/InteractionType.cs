namespace HIPS.P2P.Resource.Neps.Contract.Lookup
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public class InteractionType {
        
        private string targetField;
        
        private string payloadSchemeField;
        
        private string serviceInterfaceField;
        
        private string serviceEndpointField;
        
        private string delegateField;
        
        private ElsCertRefType[] certRefField;
        
        [XmlElementAttribute(DataType="anyURI", Order=0)]
        public string target {
            get {
                return this.targetField;
            }
            set {
                this.targetField = value;
            }
        }
        
        [XmlElementAttribute(DataType="anyURI", Order=1)]
        public string payloadScheme {
            get {
                return this.payloadSchemeField;
            }
            set {
                this.payloadSchemeField = value;
            }
        }
        
        [XmlElementAttribute(DataType="anyURI", Order=2)]
        public string serviceInterface {
            get {
                return this.serviceInterfaceField;
            }
            set {
                this.serviceInterfaceField = value;
            }
        }
        
        [XmlElementAttribute(DataType="anyURI", Order=3)]
        public string serviceEndpoint {
            get {
                return this.serviceEndpointField;
            }
            set {
                this.serviceEndpointField = value;
            }
        }
        
        [XmlElementAttribute(DataType="anyURI", Order=4)]
        public string @delegate {
            get {
                return this.delegateField;
            }
            set {
                this.delegateField = value;
            }
        }
        
        [XmlElementAttribute("certRef", Order=5)]
        public ElsCertRefType[] certRef {
            get {
                return this.certRefField;
            }
            set {
                this.certRefField = value;
            }
        }
    }
}
