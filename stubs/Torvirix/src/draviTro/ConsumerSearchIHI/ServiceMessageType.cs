// Stand-in for the Torvirix vendor library: the generated HI-service types that the parts and
// the HI-service stand-in clients use, written as plain XmlSerializer types.
namespace torvirix.draviTro.ConsumerSearchIHI {
    
    /// <summary>
    /// One HI-service message: its code, severity and reason text.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ns.electronichealth.net.au/hi/xsd/common/CommonCoreElements/3.0")]
    public class ServiceMessageType {
        
        private string codeField;
        
        private SeverityType severityField;
        
        private string reasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public SeverityType severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
            }
        }
    }
}
