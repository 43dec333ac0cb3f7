// Stand-in for the Torvirix vendor library: the generated HI-service types that the parts and
// the HI-service stand-in clients use, written as plain XmlSerializer types.
namespace torvirix.mcaR50.ProviderSearchForProviderIndividual {
    
    /// <summary>
    /// The response of a provider individual search.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/hi/svc/ProviderSearchForProviderIndividual/5.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://ns.electronichealth.net.au/hi/svc/ProviderSearchForProviderIndividual/5.0.0", IsNullable=false)]
    public class searchForProviderIndividualResponse {
        
        private searchForProviderIndividualResult searchForProviderIndividualResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/providermessages/SearchIndividual/5.0.0", Order=0)]
        public searchForProviderIndividualResult searchForProviderIndividualResult {
            get {
                return this.searchForProviderIndividualResultField;
            }
            set {
                this.searchForProviderIndividualResultField = value;
            }
        }
    }
}
