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
    public class providerOrganisationDetails {
        
        private string legalNameField;
        
        private string organisationDescriptionField;
        
        private KnownAsName[] organisationNameField;
        
        [XmlElementAttribute(Order=0)]
        public string legalName {
            get {
                return this.legalNameField;
            }
            set {
                this.legalNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string organisationDescription {
            get {
                return this.organisationDescriptionField;
            }
            set {
                this.organisationDescriptionField = value;
            }
        }
        
        [XmlElementAttribute("organisationName", Order=2)]
        public KnownAsName[] organisationName {
            get {
                return this.organisationNameField;
            }
            set {
                this.organisationNameField = value;
            }
        }
    }
}
