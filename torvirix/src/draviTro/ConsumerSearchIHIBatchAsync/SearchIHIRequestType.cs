// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.draviTro.ConsumerSearchIHIBatchAsync {
    
    /// <summary>
    /// One search of an IHI search batch, with the identifier that its result comes back under.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/consumermessages/SearchIHIBatch/3.0")]
    public partial class SearchIHIRequestType {
        
        private string requestIdentifierField;
        
        private searchIHI searchIHIField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string requestIdentifier {
            get {
                return this.requestIdentifierField;
            }
            set {
                this.requestIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/consumermessages/SearchIHI/3.0", Order=1)]
        public searchIHI searchIHI {
            get {
                return this.searchIHIField;
            }
            set {
                this.searchIHIField = value;
            }
        }
    }
}
