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
    public class orgServiceInfo {
        
        private organisationService[] orgServicesField;
        
        private linkedProviderOrganisationIndividual linkedProviderOrganisationIndividualField;
        
        [XmlElementAttribute("orgService", Order=0)]
        public organisationService[] orgServices {
            get {
                return this.orgServicesField;
            }
            set {
                this.orgServicesField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public linkedProviderOrganisationIndividual linkedProviderOrganisationIndividual {
            get {
                return this.linkedProviderOrganisationIndividualField;
            }
            set {
                this.linkedProviderOrganisationIndividualField = value;
            }
        }
    }
}
