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
    public class organisationService {
        
        private string orgServiceNameField;
        
        private string orgServiceDescriptionField;
        
        private AddressExtended[] addressesField;
        
        private contactDetail[] contactDetailsField;
        
        private serviceClassification[] serviceClassificationsField;
        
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
        
        [XmlArrayAttribute(Order=3)]
        [XmlArrayItemAttribute("contactDetail", IsNullable=false)]
        public contactDetail[] contactDetails {
            get {
                return this.contactDetailsField;
            }
            set {
                this.contactDetailsField = value;
            }
        }
        
        [XmlArrayAttribute(Order=4)]
        [XmlArrayItemAttribute("serviceClassification", IsNullable=false)]
        public serviceClassification[] serviceClassifications {
            get {
                return this.serviceClassificationsField;
            }
            set {
                this.serviceClassificationsField = value;
            }
        }
    }
}
