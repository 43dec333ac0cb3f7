// Stand-in for the Torvirix vendor library: the generated HI-service types that the parts and
// the HI-service stand-in clients use, written as plain XmlSerializer types.
namespace torvirix.mcaR50.ProviderSearchForProviderIndividual {
    
    /// <summary>
    /// The messages the HI service returns with a response, with the highest severity among them.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
    public class ServiceMessagesType {
        
        private SeverityType highestSeverityField;
        
        private ServiceMessageType[] serviceMessageField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SeverityType highestSeverity {
            get {
                return this.highestSeverityField;
            }
            set {
                this.highestSeverityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serviceMessage", Order=1)]
        public ServiceMessageType[] serviceMessage {
            get {
                return this.serviceMessageField;
            }
            set {
                this.serviceMessageField = value;
            }
        }
    }
}
