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
    public class identifier {
        
        private string identifierNameField;
        
        private refUriAttr identifierTypeField;
        
        private string identifierValueField;
        
        [XmlElementAttribute(Order=0)]
        public string identifierName {
            get {
                return this.identifierNameField;
            }
            set {
                this.identifierNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public refUriAttr identifierType {
            get {
                return this.identifierTypeField;
            }
            set {
                this.identifierTypeField = value;
            }
        }
        
        [XmlElementAttribute(DataType="anyURI", Order=2)]
        public string identifierValue {
            get {
                return this.identifierValueField;
            }
            set {
                this.identifierValueField = value;
            }
        }
    }
}
