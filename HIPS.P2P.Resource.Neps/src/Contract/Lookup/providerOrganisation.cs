namespace HIPS.P2P.Resource.Neps.Contract.Lookup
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
        
        private StatusTypeEnum orgStatusField;
        
        private providerOrganisationDetails providerOrganisationDetailsField;
        
        private organisationService[] organisationServicesField;
        
        private documentChannelPreference[] documentChannelPreferencesField;
        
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
        public StatusTypeEnum orgStatus {
            get {
                return this.orgStatusField;
            }
            set {
                this.orgStatusField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public providerOrganisationDetails providerOrganisationDetails {
            get {
                return this.providerOrganisationDetailsField;
            }
            set {
                this.providerOrganisationDetailsField = value;
            }
        }
        
        [XmlArrayAttribute(Order=3)]
        [XmlArrayItemAttribute("organisationService", IsNullable=false)]
        public organisationService[] organisationServices {
            get {
                return this.organisationServicesField;
            }
            set {
                this.organisationServicesField = value;
            }
        }
        
        [XmlArrayAttribute(Order=4)]
        [XmlArrayItemAttribute("documentChannelPreference", IsNullable=false)]
        public documentChannelPreference[] documentChannelPreferences {
            get {
                return this.documentChannelPreferencesField;
            }
            set {
                this.documentChannelPreferencesField = value;
            }
        }
    }
}
