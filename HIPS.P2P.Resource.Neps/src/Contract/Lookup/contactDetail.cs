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
    public class contactDetail {
        
        private refUriAttr contactTypeField;
        
        private string contactValueField;
        
        private refUriAttr contactUsageField;
        
        private string contactPreferenceField;
        
        [XmlElementAttribute(Order=0)]
        public refUriAttr contactType {
            get {
                return this.contactTypeField;
            }
            set {
                this.contactTypeField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string contactValue {
            get {
                return this.contactValueField;
            }
            set {
                this.contactValueField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public refUriAttr contactUsage {
            get {
                return this.contactUsageField;
            }
            set {
                this.contactUsageField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string contactPreference {
            get {
                return this.contactPreferenceField;
            }
            set {
                this.contactPreferenceField = value;
            }
        }
    }
}
