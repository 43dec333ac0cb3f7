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
    public class GetSubscriptionChangesResponse {
        
        private changeMetadata changeMetadataField;
        
        private MemberIdentifier[] addedMembersField;
        
        private MemberIdentifier[] changedMembersField;
        
        private MemberIdentifier[] removedMembersField;
        
        private HIPS.P2P.Resource.Neps.Contract.serviceMessages serviceMessagesField;
        
        [XmlElementAttribute(Order=0)]
        public changeMetadata changeMetadata {
            get {
                return this.changeMetadataField;
            }
            set {
                this.changeMetadataField = value;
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
        
        [XmlArrayAttribute(Order=2)]
        [XmlArrayItemAttribute("memberIdentifier", Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", IsNullable=false)]
        public MemberIdentifier[] changedMembers {
            get {
                return this.changedMembersField;
            }
            set {
                this.changedMembersField = value;
            }
        }
        
        [XmlArrayAttribute(Order=3)]
        [XmlArrayItemAttribute("memberIdentifier", Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", IsNullable=false)]
        public MemberIdentifier[] removedMembers {
            get {
                return this.removedMembersField;
            }
            set {
                this.removedMembersField = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=4)]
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
