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
    public class AddAreaOfInterestRequest {
        
        private subRefUri subscriptionSystemIdField;
        
        private string aoiNameField;
        
        private Geographical[] geographicalsField;
        
        private Services[] servicesField;
        
        private MemberIdentifier[] identifiersField;
        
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
        public string aoiName {
            get {
                return this.aoiNameField;
            }
            set {
                this.aoiNameField = value;
            }
        }
        
        [XmlArrayAttribute(Order=2)]
        [XmlArrayItemAttribute("geographical", Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", IsNullable=false)]
        public Geographical[] geographicals {
            get {
                return this.geographicalsField;
            }
            set {
                this.geographicalsField = value;
            }
        }
        
        [XmlArrayAttribute(Order=3)]
        [XmlArrayItemAttribute("service", Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", IsNullable=false)]
        public Services[] services {
            get {
                return this.servicesField;
            }
            set {
                this.servicesField = value;
            }
        }
        
        [XmlArrayAttribute(Order=4)]
        [XmlArrayItemAttribute("memberIdentifier", Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", IsNullable=false)]
        public MemberIdentifier[] identifiers {
            get {
                return this.identifiersField;
            }
            set {
                this.identifiersField = value;
            }
        }
    }
}
