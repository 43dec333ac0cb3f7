// Stand-in for the Torvirix vendor library: the generated HI-service types that the parts and
// the HI-service stand-in clients use, written as plain XmlSerializer types.
namespace torvirix.draviTro.ConsumerSearchIHI {
    
    /// <summary>
    /// The response of an IHI search.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ns.electronichealth.net.au/hi/svc/ConsumerSearchIHI/3.0")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://ns.electronichealth.net.au/hi/svc/ConsumerSearchIHI/3.0", IsNullable=false)]
    public class searchIHIResponse {
        
        private searchIHIResult searchIHIResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/consumermessages/SearchIHI/3.0", Order=0)]
        public searchIHIResult searchIHIResult {
            get {
                return this.searchIHIResultField;
            }
            set {
                this.searchIHIResultField = value;
            }
        }
    }
}
