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
    [XmlTypeAttribute(Namespace="http://healthdirect.org.au/neps/subscription/v1.0")]
    public class changeMetadata {
        
        private string sessionIdField;
        
        private int startMemberField;
        
        private int endMemberField;
        
        private int totalMemberChangesField;
        
        private System.DateTime timestampField;
        
        [XmlElementAttribute(Order=0)]
        public string sessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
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
        
        [XmlElementAttribute(Order=2)]
        public int endMember {
            get {
                return this.endMemberField;
            }
            set {
                this.endMemberField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public int totalMemberChanges {
            get {
                return this.totalMemberChangesField;
            }
            set {
                this.totalMemberChangesField = value;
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
