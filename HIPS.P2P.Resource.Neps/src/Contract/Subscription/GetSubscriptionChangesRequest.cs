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
    public class GetSubscriptionChangesRequest {
        
        private subRefUri subscriptionSystemIdField;
        
        private int startMemberField;
        
        private bool startMemberFieldSpecified;
        
        private int endMemberField;
        
        private bool endMemberFieldSpecified;
        
        private string sessionIdField;
        
        private System.DateTime timestampField;
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", Order=0)]
        public subRefUri subscriptionSystemId {
            get {
                return this.subscriptionSystemIdField;
            }
            set {
                this.subscriptionSystemIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public int startMember {
            get {
                return this.startMemberField;
            }
            set {
                this.startMemberField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool startMemberSpecified {
            get {
                return this.startMemberFieldSpecified;
            }
            set {
                this.startMemberFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public int endMember {
            get {
                return this.endMemberField;
            }
            set {
                this.endMemberField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool endMemberSpecified {
            get {
                return this.endMemberFieldSpecified;
            }
            set {
                this.endMemberFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public System.DateTime timestamp {
            get {
                return this.timestampField;
            }
            set {
                this.timestampField = value;
            }
        }
    }
}
