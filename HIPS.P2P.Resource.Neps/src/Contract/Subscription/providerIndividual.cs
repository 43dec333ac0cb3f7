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
    public class providerIndividual {
        
        private identifier[] identifiersField;
        
        private IndividualStatusTypeEnum individualStatusField;
        
        private providerIndividualDetails providerIndividualDetailsField;
        
        private individualOccupation[] individualOccupationField;
        
        private contactDetail[] contactDetailsField;
        
        private orgServiceInfo[] orgServiceInfosField;
        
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
        public IndividualStatusTypeEnum individualStatus {
            get {
                return this.individualStatusField;
            }
            set {
                this.individualStatusField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public providerIndividualDetails providerIndividualDetails {
            get {
                return this.providerIndividualDetailsField;
            }
            set {
                this.providerIndividualDetailsField = value;
            }
        }
        
        [XmlElementAttribute("individualOccupation", Order=3)]
        public individualOccupation[] individualOccupation {
            get {
                return this.individualOccupationField;
            }
            set {
                this.individualOccupationField = value;
            }
        }
        
        [XmlArrayAttribute(Order=4)]
        [XmlArrayItemAttribute("contactDetail", IsNullable=false)]
        public contactDetail[] contactDetails {
            get {
                return this.contactDetailsField;
            }
            set {
                this.contactDetailsField = value;
            }
        }
        
        [XmlArrayAttribute(Order=5)]
        [XmlArrayItemAttribute("orgServiceInfo", IsNullable=false)]
        public orgServiceInfo[] orgServiceInfos {
            get {
                return this.orgServiceInfosField;
            }
            set {
                this.orgServiceInfosField = value;
            }
        }
    }
}
