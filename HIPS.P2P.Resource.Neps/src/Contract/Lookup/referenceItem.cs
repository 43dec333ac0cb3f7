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
    public class referenceItem {
        
        private string itemUriField;
        
        private string itemCodeField;
        
        private string itemDisplayNameField;
        
        [XmlElementAttribute(DataType="anyURI", Order=0)]
        public string itemUri {
            get {
                return this.itemUriField;
            }
            set {
                this.itemUriField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string itemCode {
            get {
                return this.itemCodeField;
            }
            set {
                this.itemCodeField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string itemDisplayName {
            get {
                return this.itemDisplayNameField;
            }
            set {
                this.itemDisplayNameField = value;
            }
        }
    }
}
