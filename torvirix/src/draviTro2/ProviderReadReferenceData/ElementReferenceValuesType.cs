// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.draviTro2.ProviderReadReferenceData {
    
    /// <summary>
    /// The reference values of one element named in a read reference data request.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providermessages/ReadReferenceData/3.2.0")]
    public partial class ElementReferenceValuesType {
        
        private string elementNameField;
        
        private ReferenceSetType[] referenceSetField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string elementName {
            get {
                return this.elementNameField;
            }
            set {
                this.elementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("referenceSet", Order=1)]
        public ReferenceSetType[] referenceSet {
            get {
                return this.referenceSetField;
            }
            set {
                this.referenceSetField = value;
            }
        }
    }
}
