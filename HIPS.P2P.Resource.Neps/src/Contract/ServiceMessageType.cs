namespace HIPS.P2P.Resource.Neps.Contract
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
    public class ServiceMessageType {
        
        private string codeField;
        
        private SeverityType severityField;
        
        private string reasonField;
        
        private ServiceMessageTypeDetails detailsField;
        
        [XmlElementAttribute(Order=0)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public SeverityType severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public ServiceMessageTypeDetails details {
            get {
                return this.detailsField;
            }
            set {
                this.detailsField = value;
            }
        }
    }
}
