namespace HIPS.P2P.Resource.Neps.Contract.Subscription
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("svcutil", "4.0.30319.33440")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0")]
    public class NepsCredentials {
        
        private string userIdField;
        
        private string hPIOField;
        
        [XmlElementAttribute(Order=0)]
        public string UserId {
            get {
                return this.userIdField;
            }
            set {
                this.userIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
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
