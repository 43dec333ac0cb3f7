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
    [XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0")]
    public class MemberIdentifier {
        
        private PartyType partyTypeField;
        
        private string partyUriField;
        
        [XmlElementAttribute(Order=0)]
        public PartyType partyType {
            get {
                return this.partyTypeField;
            }
            set {
                this.partyTypeField = value;
            }
        }
        
        [XmlElementAttribute(DataType="anyURI", Order=1)]
        public string partyUri {
            get {
                return this.partyUriField;
            }
            set {
                this.partyUriField = value;
            }
        }
    }
}
