// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.mcaR51.ProviderBatchAsyncSearchForProviderIndividual {
    
    /// <summary>
    /// The postal delivery part of an Australian address (delivery type code and number).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0")]
    public class PostalDeliveryGroupType {
        
        private string postalDeliveryTypeField;
        
        private string postalDeliveryNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string postalDeliveryType {
            get {
                return this.postalDeliveryTypeField;
            }
            set {
                this.postalDeliveryTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string postalDeliveryNumber {
            get {
                return this.postalDeliveryNumberField;
            }
            set {
                this.postalDeliveryNumberField = value;
            }
        }
    }
}
