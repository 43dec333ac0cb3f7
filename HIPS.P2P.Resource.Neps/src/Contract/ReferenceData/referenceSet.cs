namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/reference-data/v2.0")]
    public class referenceSet {
        
        private string setUriField;
        
        private string profileUriField;
        
        private string relatedSetUriField;
        
        private string setDisplayNameField;
        
        private string setDescriptionField;
        
        private StatusTypeEnum setStatusField;
        
        private string setNameField;
        
        private string setCategoryField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="anyURI", Order=0)]
        public string setUri {
            get {
                return this.setUriField;
            }
            set {
                this.setUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="anyURI", Order=1)]
        public string profileUri {
            get {
                return this.profileUriField;
            }
            set {
                this.profileUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="anyURI", Order=2)]
        public string relatedSetUri {
            get {
                return this.relatedSetUriField;
            }
            set {
                this.relatedSetUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=3)]
        public string setDisplayName {
            get {
                return this.setDisplayNameField;
            }
            set {
                this.setDisplayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=4)]
        public string setDescription {
            get {
                return this.setDescriptionField;
            }
            set {
                this.setDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=5)]
        public StatusTypeEnum setStatus {
            get {
                return this.setStatusField;
            }
            set {
                this.setStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=6)]
        public string setName {
            get {
                return this.setNameField;
            }
            set {
                this.setNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=7)]
        public string setCategory {
            get {
                return this.setCategoryField;
            }
            set {
                this.setCategoryField = value;
            }
        }
    }
}
