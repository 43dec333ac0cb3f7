namespace HIPS.P2P.Resource.Neps.Contract.ReferenceData {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public class NepsCredentials {
        
        private string userIdField;
        
        private string hPIOField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string HPIO {
            get {
                return this.hPIOField;
            }
            set {
                this.hPIOField = value;
            }
        }
    }
}
