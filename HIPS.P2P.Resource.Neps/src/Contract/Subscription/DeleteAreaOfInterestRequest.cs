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
    public class DeleteAreaOfInterestRequest {
        
        private subRefUri subscriptionSystemIdField;
        
        private aoiRefUri aoiIdentifierField;
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", Order=0)]
        public subRefUri subscriptionSystemId {
            get {
                return this.subscriptionSystemIdField;
            }
            set {
                this.subscriptionSystemIdField = value;
            }
        }
        
        [XmlElementAttribute(Namespace="http://healthdirect.org.au/neps/subscription/common/v1.0", Order=1)]
        public aoiRefUri aoiIdentifier {
            get {
                return this.aoiIdentifierField;
            }
            set {
                this.aoiIdentifierField = value;
            }
        }
    }
}
