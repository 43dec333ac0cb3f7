namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/reference-data/v2.0")]
    public class ReferenceDataType {
        
        private string profileNameField;
        
        private string profileVersionField;
        
        private ReferenceDataTypeEnum valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string profileName {
            get {
                return this.profileNameField;
            }
            set {
                this.profileNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string profileVersion {
            get {
                return this.profileVersionField;
            }
            set {
                this.profileVersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public ReferenceDataTypeEnum Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
