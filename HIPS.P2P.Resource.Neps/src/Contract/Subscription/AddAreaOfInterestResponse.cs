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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/subscription/v1.0")]
    public class AddAreaOfInterestResponse {
        
        private aoiRefUri aoiIdentifierField;
        
        private MemberIdentifier[] addedMembersField;
        
        private HIPS.P2P.Resource.Neps.Contract.serviceMessages serviceMessagesField;
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", Order=0)]
        public aoiRefUri aoiIdentifier {
            get {
                return this.aoiIdentifierField;
            }
            set {
                this.aoiIdentifierField = value;
            }
        }
        
        [XmlArrayAttribute(Order=1)]
        [XmlArrayItemAttribute("memberIdentifier", Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", IsNullable=false)]
        public MemberIdentifier[] addedMembers {
            get {
                return this.addedMembersField;
            }
            set {
                this.addedMembersField = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=2)]
        public HIPS.P2P.Resource.Neps.Contract.serviceMessages serviceMessages {
            get {
                return this.serviceMessagesField;
            }
            set {
                this.serviceMessagesField = value;
            }
        }
    }
}
