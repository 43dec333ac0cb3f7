// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.mcaR51.ProviderBatchAsyncSearchForProviderIndividual {
    
    /// <summary>
    /// One search of a provider individual search batch, with the identifier that its result comes back
    /// under.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providercore/ProviderType/5.1.0")]
    public class BatchSearchForProviderIndividualCriteriaType {
        
        private string requestIdentifierField;
        
        private searchForProviderIndividual searchForProviderIndividualField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providercore/ProviderCoreElements/5.1.0", Order=0)]
        public string requestIdentifier {
            get {
                return this.requestIdentifierField;
            }
            set {
                this.requestIdentifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providermessages/SearchIndividual/5.0.0", Order=1)]
        public searchForProviderIndividual searchForProviderIndividual {
            get {
                return this.searchForProviderIndividualField;
            }
            set {
                this.searchForProviderIndividualField = value;
            }
        }
    }
}
