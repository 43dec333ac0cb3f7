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
    public class refUriAttr {
        
        private string codeField;
        
        private string descrField;
        
        private string subcodeField;
        
        private string taxRefField;
        
        private string valueField;
        
        [XmlAttributeAttribute()]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string descr {
            get {
                return this.descrField;
            }
            set {
                this.descrField = value;
            }
        }
        
        [XmlAttributeAttribute()]
        public string subcode {
            get {
                return this.subcodeField;
            }
            set {
                this.subcodeField = value;
            }
        }
        
        [XmlAttributeAttribute(DataType="anyURI")]
        public string taxRef {
            get {
                return this.taxRefField;
            }
            set {
                this.taxRefField = value;
            }
        }
        
        [XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
