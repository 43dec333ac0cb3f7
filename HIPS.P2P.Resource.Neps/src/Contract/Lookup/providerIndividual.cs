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
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://healthdirect.org.au/neps/lookup/v2.1")]
    public class providerIndividual {
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.identifier[] identifiersField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.IndividualStatusTypeEnum individualStatusField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.providerIndividualDetails providerIndividualDetailsField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.individualOccupation[] individualOccupationField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.contactDetail[] contactDetailsField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.organisationServiceIndividual[] orgServiceInfosField;
        
        [XmlArrayAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=0)]
        [XmlArrayItemAttribute(IsNullable=false)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.identifier[] identifiers {
            get {
                return this.identifiersField;
            }
            set {
                this.identifiersField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.IndividualStatusTypeEnum individualStatus {
            get {
                return this.individualStatusField;
            }
            set {
                this.individualStatusField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.providerIndividualDetails providerIndividualDetails {
            get {
                return this.providerIndividualDetailsField;
            }
            set {
                this.providerIndividualDetailsField = value;
            }
        }
        
        [XmlElementAttribute("individualOccupation", Order=3)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.individualOccupation[] individualOccupation {
            get {
                return this.individualOccupationField;
            }
            set {
                this.individualOccupationField = value;
            }
        }
        
        [XmlArrayAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=4)]
        [XmlArrayItemAttribute("contactDetail", IsNullable=false)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.contactDetail[] contactDetails {
            get {
                return this.contactDetailsField;
            }
            set {
                this.contactDetailsField = value;
            }
        }
        
        [XmlArrayAttribute(Order=5)]
        [XmlArrayItemAttribute(IsNullable=false, ElementName="organisationServiceIndividual")]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.organisationServiceIndividual[] orgServiceInfos {
            get {
                return this.orgServiceInfosField;
            }
            set {
                this.orgServiceInfosField = value;
            }
        }
    }
}
