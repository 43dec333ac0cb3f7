// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.draviTro2.ProviderReadReferenceData {
    
    /// <summary>
    /// One reference value: its code and description.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providermessages/ReadReferenceData/3.2.0")]
    public partial class ReferenceSetType {
        
        private string referenceCodeField;
        
        private string referenceDescriptionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string referenceCode {
            get {
                return this.referenceCodeField;
            }
            set {
                this.referenceCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string referenceDescription {
            get {
                return this.referenceDescriptionField;
            }
            set {
                this.referenceDescriptionField = value;
            }
        }
    }
}
