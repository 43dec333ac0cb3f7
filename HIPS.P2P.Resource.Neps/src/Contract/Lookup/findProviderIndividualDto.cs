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
    public class findProviderIndividualDto {
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.identifier[] identifiersField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.providerIndividualDetails providerIndividualDetailsField;
        
        private HIPS.P2P.Resource.Neps.Contract.Lookup.individualOccupation[] individualOccupationField;
        
        private contactDetail[] contactDetailsField;
        
        private organisationServiceIndividual[] orgServiceInfosField;
        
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
        public HIPS.P2P.Resource.Neps.Contract.Lookup.providerIndividualDetails providerIndividualDetails {
            get {
                return this.providerIndividualDetailsField;
            }
            set {
                this.providerIndividualDetailsField = value;
            }
        }
        
        [XmlElementAttribute("individualOccupation", Order=2)]
        public HIPS.P2P.Resource.Neps.Contract.Lookup.individualOccupation[] individualOccupation {
            get {
                return this.individualOccupationField;
            }
            set {
                this.individualOccupationField = value;
            }
        }
        
        [XmlArrayAttribute(Namespace="http://healthdirect.org.au/neps/common/v1.0", Order=3)]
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
        [XmlArrayItemAttribute(IsNullable=false, ElementName="organisationServiceIndividual")]
        public organisationServiceIndividual[] orgServiceInfos {
            get {
                return this.orgServiceInfosField;
            }
            set {
                this.orgServiceInfosField = value;
            }
        }
    }
}
