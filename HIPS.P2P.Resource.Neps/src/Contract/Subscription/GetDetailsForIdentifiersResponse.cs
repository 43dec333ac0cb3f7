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
    public class GetDetailsForIdentifiersResponse {
        
        private providerIndividual[] providerIndividualField;
        
        private providerOrganisation[] providerOrganisationField;
        
        private HIPS.P2P.Resource.Neps.Contract.serviceMessages serviceMessagesField;
        
        [XmlElementAttribute("providerIndividual", Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=0)]
        public providerIndividual[] providerIndividual {
            get {
                return this.providerIndividualField;
            }
            set {
                this.providerIndividualField = value;
            }
        }
        
        [XmlElementAttribute("providerOrganisation", Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=1)]
        public providerOrganisation[] providerOrganisation {
            get {
                return this.providerOrganisationField;
            }
            set {
                this.providerOrganisationField = value;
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
