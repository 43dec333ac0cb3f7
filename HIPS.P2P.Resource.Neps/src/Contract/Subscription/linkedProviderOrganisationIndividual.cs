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
    public class linkedProviderOrganisationIndividual {
        
        private identifier[] identifiersField;
        
        private KnownAsName[] organisationNameField;
        
        private AddressExtended[] addressesField;
        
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
        
        [XmlElementAttribute("organisationName", Order=1)]
        public KnownAsName[] organisationName {
            get {
                return this.organisationNameField;
            }
            set {
                this.organisationNameField = value;
            }
        }
        
        [XmlArrayAttribute(Order=2)]
        [XmlArrayItemAttribute("address", IsNullable=false)]
        public AddressExtended[] addresses {
            get {
                return this.addressesField;
            }
            set {
                this.addressesField = value;
            }
        }
    }
}
