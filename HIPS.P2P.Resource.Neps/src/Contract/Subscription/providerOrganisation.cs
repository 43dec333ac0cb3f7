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
    public class providerOrganisation {
        
        private identifier[] identifiersField;
        
        private providerOrganisationDetails providerOrganisationDetailsField;
        
        private organisationService[] organisationServicesField;
        
        [XmlArrayAttribute(Order=0)]
        [XmlArrayItemAttribute("identifier", IsNullable=false)]
        public identifier[] identifiers {
            get {
                return this.identifiersField;
            }
            set {
                this.identifiersField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public providerOrganisationDetails providerOrganisationDetails {
            get {
                return this.providerOrganisationDetailsField;
            }
            set {
                this.providerOrganisationDetailsField = value;
            }
        }
        
        [XmlArrayAttribute(Order=2)]
        [XmlArrayItemAttribute("organisationService", IsNullable=false)]
        public organisationService[] organisationServices {
            get {
                return this.organisationServicesField;
            }
            set {
                this.organisationServicesField = value;
            }
        }
    }
}
