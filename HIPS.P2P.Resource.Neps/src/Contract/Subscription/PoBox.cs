namespace HIPS.P2P.Resource.Neps.Contract.Subscription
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
    public class PoBox {
        
        private string line1Field;
        
        private string line2Field;
        
        private string suburbField;
        
        private refUriAttr stateField;
        
        private refUriAttr contactUsageField;
        
        [XmlElementAttribute(Order=0)]
        public string line1 {
            get {
                return this.line1Field;
            }
            set {
                this.line1Field = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string line2 {
            get {
                return this.line2Field;
            }
            set {
                this.line2Field = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string suburb {
            get {
                return this.suburbField;
            }
            set {
                this.suburbField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public refUriAttr state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [XmlElementAttribute(Order=5)]
        public refUriAttr contactUsage {
            get {
                return this.contactUsageField;
            }
            set {
                this.contactUsageField = value;
            }
        }
    }
}
