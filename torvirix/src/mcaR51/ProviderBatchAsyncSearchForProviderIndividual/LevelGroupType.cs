// Completes the vendor-generated HI-service types of this namespace: the types the generated
// messages and client beside it refer to, written as plain XmlSerializer types.
namespace torvirix.mcaR51.ProviderBatchAsyncSearchForProviderIndividual {
    
    /// <summary>
    /// The level part of an Australian address (level type code and number).
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/AddressCore/3.0")]
    public class LevelGroupType {
        
        private string levelTypeField;
        
        private string levelNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string levelType {
            get {
                return this.levelTypeField;
            }
            set {
                this.levelTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string levelNumber {
            get {
                return this.levelNumberField;
            }
            set {
                this.levelNumberField = value;
            }
        }
    }
}
