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
    public class organisationServiceIndividual {
        
        private string orgServiceNameField;
        
        private string orgServiceDescriptionField;
        
        private identifier serviceLocationField;
        
        private AddressExtended[] addressField;
        
        private PoBox[] poBoxesField;
        
        private serviceClassification[] serviceClassificationsField;
        
        private identifier[] providerNumbersField;
        
        private KnownAsName[] organisationNameField;
        
        private identifier[] identifiersField;
        
        [XmlElementAttribute(Order=0)]
        public string orgServiceName {
            get {
                return this.orgServiceNameField;
            }
            set {
                this.orgServiceNameField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string orgServiceDescription {
            get {
                return this.orgServiceDescriptionField;
            }
            set {
                this.orgServiceDescriptionField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public identifier serviceLocation {
            get {
                return this.serviceLocationField;
            }
            set {
                this.serviceLocationField = value;
            }
        }
        
        [XmlElementAttribute("address", Order=3)]
        public AddressExtended[] address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        [XmlArrayAttribute(Order=4)]
        [XmlArrayItemAttribute("poBox", IsNullable=false)]
        public PoBox[] poBoxes {
            get {
                return this.poBoxesField;
            }
            set {
                this.poBoxesField = value;
            }
        }
        
        [XmlArrayAttribute(Order=5)]
        [XmlArrayItemAttribute("serviceClassification", IsNullable=false)]
        public serviceClassification[] serviceClassifications {
            get {
                return this.serviceClassificationsField;
            }
            set {
                this.serviceClassificationsField = value;
            }
        }
        
        [XmlArrayAttribute(Order=6)]
        [XmlArrayItemAttribute("providerNumber", IsNullable=false)]
        public identifier[] providerNumbers {
            get {
                return this.providerNumbersField;
            }
            set {
                this.providerNumbersField = value;
            }
        }
        
        [XmlElementAttribute("organisationName", Order=7)]
        public KnownAsName[] organisationName {
            get {
                return this.organisationNameField;
            }
            set {
                this.organisationNameField = value;
            }
        }
        
        [XmlArrayAttribute(Order=8)]
        [XmlArrayItemAttribute("identifier", IsNullable=false)]
        public identifier[] identifiers {
            get {
                return this.identifiersField;
            }
            set {
                this.identifiersField = value;
            }
        }
    }
}
