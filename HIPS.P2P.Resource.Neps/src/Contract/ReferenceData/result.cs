namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/reference-data/v2.0")]
    public class result {
        
        private string itemDescriptionField;
        
        private string itemUriField;
        
        private string itemDisplayNameField;
        
        private string itemCodeField;
        
        private string itemStatusField;
        
        private string itemNameField;
        
        private string profileUriField;
        
        private string referenceSetNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string itemDescription {
            get {
                return this.itemDescriptionField;
            }
            set {
                this.itemDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string itemUri {
            get {
                return this.itemUriField;
            }
            set {
                this.itemUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string itemDisplayName {
            get {
                return this.itemDisplayNameField;
            }
            set {
                this.itemDisplayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string itemCode {
            get {
                return this.itemCodeField;
            }
            set {
                this.itemCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string itemStatus {
            get {
                return this.itemStatusField;
            }
            set {
                this.itemStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string itemName {
            get {
                return this.itemNameField;
            }
            set {
                this.itemNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string profileUri {
            get {
                return this.profileUriField;
            }
            set {
                this.profileUriField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string referenceSetName {
            get {
                return this.referenceSetNameField;
            }
            set {
                this.referenceSetNameField = value;
            }
        }
    }
}
