// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.draviTro.ConsumerSearchIHIBatchAsync {
    
    /// <summary>
    /// An identifier (user, HPI-O, vendor) qualified by the URI of the scheme that issues it.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
    public partial class QualifiedId {
        
        private string qualifierField;
        
        private string idField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI", Order=0)]
        public string qualifier {
            get {
                return this.qualifierField;
            }
            set {
                this.qualifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
}
